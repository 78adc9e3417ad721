/*
 * Binds startup resources. SetSound assigns the sound fields from this object's AudioSource
 * components by index, and SetPos builds every TouchPoint region in the 600 by 1024 reference
 * space that CheckTouchPos tests. Start calls both before any sound plays or any tap is checked.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour {
	/// <summary>
	/// Needs at least 22 AudioSource components on this object. The fields follow the order in
	/// which GetComponents returns them, so reordering the components changes which sound each
	/// field plays.
	/// </summary>
	private void SetSound() {
		AudioSource[] a=GetComponents <AudioSource>();
		searchSound=a[0];
		waveSound=a[1];
		getItemSound=a[2];
		unlockSound=a[3];
		unlock2Sound=a[4];
		doorLockSound=a[5];
		moveSound=a[6];
		clickSound=a[7];
		crackSound=a[8];
		dropSound=a[9];
		shelfOpenSound=a[10];
		screwSound=a[11];
		cameraSound=a[12];
		closeDoorSound=a[13];
		waterSound=a[14];
		vacanceSound=a[15];
		vacanceDarkSound=a[16];
		wirecutSound=a[17];
		metallicSound=a[18];
		keyChainSound=a[19];
		karakuriSound=a[20];
		toiletFlashSound=a[21];
	}
	
	/// <summary>
	/// Regions are given in reference units, with x from 0 to 600 and y measured upward from the
	/// bottom, like Input.mousePosition. allPos covers the full width between heights 300 and 1000,
	/// and cameraShotPos covers the same area but ends at 920. Where regions overlap, the order of
	/// checks in CheckAction decides.
	/// </summary>
	private void SetPos() {
		//common
		allPos = new TouchPoint (0, 300, refWidth, 1000);
		windowClosePos = new TouchPoint (0, 330, refWidth, 470);
		languagePos = new TouchPoint (0, 470, refWidth, 610);
		resetPos = new TouchPoint (0, 610, refWidth, 750);
		windowAllPos = new TouchPoint (60, 290, 540, 930);
		japanesePos = new TouchPoint (120, 610, 480, 760);
		englishPos = new TouchPoint (120, 460, 480, 610);
		resultPos = new TouchPoint (90, 350, 300, 550);
		cameraShotPos = new TouchPoint(0, 300, refWidth, 920);
		doorPos = new TouchPoint (200, 420, 405, 825);
        //peacadillyE
        //plate
		plateNPos = new TouchPoint (75, 560, 195, 685);
		plateE1Pos = new TouchPoint (130, 460, 250, 595);
		plateE2Pos = new TouchPoint (355, 650, 480, 790);
		plateW1Pos = new TouchPoint (125, 740, 260, 880);
		plateW2Pos = new TouchPoint (350, 560, 480, 690);
		plateSPos = new TouchPoint (240, 840, 360, 970);
		dustBoxPos = new TouchPoint (435, 405, 520, 495);
		dustBoxEPos = new TouchPoint (0, 370, 80, 480);
		//plate_n
		nankinPos = new TouchPoint (480, 500, refWidth, 720);
		plateOpenPos = new TouchPoint (30, 390, 570, 920);
		//nankin
		num1Pos = new TouchPoint(30, 570, 140, 720);
		// Together with num1Pos, five side-by-side columns on one row: num1 to num5 from left to
		// right.
		num2Pos = new TouchPoint(140, 570, 250, 720);
		num3Pos = new TouchPoint(250, 570, 350, 720);
		num4Pos = new TouchPoint(350, 570, 460, 720);
		num5Pos = new TouchPoint(460, 570, 570, 720);
		//prisonfloor
		memoPos = new TouchPoint (220, 420, 380, 470);
		// memoPos lies inside plateOpenPos, so in PLATE_N a single tap is tested against both.
		floorPos = new TouchPoint (130, 400, 200, 460);
		//peephole
		peepHolePos = new TouchPoint (250, 670, 350, 740);
		lookRoomPos = new TouchPoint (70, 620, 530, 760);
		//doorwindow
		doorWindowPos = new TouchPoint(250, 450, 350, 520);
		// Together with doorWindowPos, these split the window close-up into quadrants: 1 upper
		// left, 2 lower left, 3 lower right, 4 upper right, since a larger y is higher on screen.
		doorWindow1Pos = new TouchPoint(30, 695, 300, 860);
		doorWindow2Pos = new TouchPoint(30, 530, 300, 695);
		doorWindow3Pos = new TouchPoint(300, 530, 570, 695);
		doorWindow4Pos = new TouchPoint(300, 695, 570, 860);
		//Branch
		branchLeftPos = new TouchPoint(70, 470, 300, 920);
		// The branch halves split the same band at x = 300.
		branchRightPos = new TouchPoint(300, 470, 530, 920);
		//holeOUT
		holeOutPos = new TouchPoint(70, 480, 530, 920);
		//exit
		plateExitPos = new TouchPoint(40, 430, 560, 940);
        //peacadillyG
		drainPos = new TouchPoint(240, 390, 410, 550);
		goDoorPos = new TouchPoint (200, 390, 340, 930);

		bathroomDoorPos = new TouchPoint (160, 400, 440, 930);
		showerBasePos = new TouchPoint (390, 420, 560, 540);
		showerDrainPos = new TouchPoint (80, 470, 520, 920);
		showerDrainClosePos = new TouchPoint (0, 770, 280, 1000);
		
		toiletNPos = new TouchPoint (180, 360, 360, 670);
		toiletWPos = new TouchPoint (290, 380, 470, 670);
		flashPos = new TouchPoint (480, 620, refWidth, 800);
		toiletUpPos = new TouchPoint (200, 440, 400, 670);
		
		sinkPos = new TouchPoint (140, 540, 290, 700);

		bedPos = new TouchPoint (80, 375, 150, 560);

		// The two bulbs sit at the same height on opposite sides.
		bulbRPos = new TouchPoint (380, 540, 565, 750);
		bulbLPos = new TouchPoint (35, 540, 220, 750);
		
		waterPos = new TouchPoint(220, 310, 380, 740);
		
		windowNPos = new TouchPoint (0, 710, 380, 870);
		windowWPos = new TouchPoint (300, 670, refWidth, 900);
        //peacadillyH
		nextLockPos = new TouchPoint (240, 660, 360, 790);

		doorBRPos = new TouchPoint (70, 520, 180, 720);
		
		dishMachinePos = new TouchPoint(135, 670, 270, 800);

		dishOpenPos = new TouchPoint(40, 400, 560, 920);
	}
}

/*
 * Saves and restores the game through PlayerPrefs, and routes the information and tips buttons.
 * LoadData checks the stored chapter number first. A 0 means there is no save, so it sets defaults
 * and writes them at once. Otherwise it restores item statuses by name, puzzle flags stored as
 * "True"/"False" text, the back stack and the current view. SaveData writes the same keys and runs
 * after most state changes; photos have their own load and save pair. The tips button either loads
 * the Tips scene directly or opens an alert whose left button may show a Maio ad first, and the
 * alert blocks input while it is open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class GameController : MonoBehaviour {
	/// <summary>
	/// Writes the status of the first item whose name matches; a name not found in item writes
	/// nothing.
	/// </summary>
	private void SaveItemData(string str) {
		for (int i = 0; i < item.Length; i++) {
			if (str == item [i].itemName) {
				PlayerPrefs.SetInt (str, item [i].itemStatus);
				break;
			}
		}
	}
	
	/// <summary>
	/// Sets each item with this name to its stored status; a missing key reads as 0, which is
	/// ORIGIN.
	/// </summary>
	private void LoadItemData(string str) {
		for (int i = 0; i < item.Length; i++) {
			if(str == item[i].itemName) {
				item[i].itemStatus = PlayerPrefs.GetInt (str);
			}
		}
	}
	
	public void OnInformationButtonClicked() {
		if (disabledUI)
			return;
		
		searchSound.Play ();
		// Saves first, so the current state is stored when the Info scene loads.
		SaveData ();
		StartCoroutine (GoInfo ());
	}
	
	/// <summary>
	/// Picks tipsNum from the first still-open condition in a fixed order. For example, nankinLock
	/// false, doorWindowGimmick true and DRIVER still ORIGIN give 67. Only the fallback 15 saves
	/// and loads Tips directly; every other value opens the alert.
	/// </summary>
	public void OnTipsButtonClicked() {
		if (disabledUI)
			return;

		if (nankinLock) {
			tipsNum = 65;
		} else if(!doorWindowGimmick){
			tipsNum = 66;
		} else if(GetItemStatus("DRIVER")==ORIGIN){
			tipsNum = 67;
		} else if(GetItemStatus("NANKINPLUG")==ORIGIN){
			tipsNum = 68;
		} else if(plateExit){
			tipsNum = 69;
		} else if(!waterGimmick){
			tipsNum = 70;
		} else if(!doorWindowGimmick2){
			tipsNum = 71;
		} else if(GetItemStatus("REDKEY")==ORIGIN){
			tipsNum = 72;
		} else if(nextLock){
			tipsNum = 73;
		} else if(dishMachineLock){
			tipsNum = 74;
		} else {
			tipsNum = 15;
		}
		
		searchSound.Play ();

		if (tipsNum == 15) {
			SaveData ();
			StartCoroutine (goTips ());
		} else {
			ShowAlert(true);
		}
	}
	
	/// <summary>
	/// Hides the controls and shows the loading image for 0.5 s before the Info scene replaces this
	/// one.
	/// </summary>
	private IEnumerator GoInfo() {
		SwitchButtons (false);
        baseSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene ("Info");
	}
	
	/// <summary>
	/// Opening blocks input at once. Closing keeps disabledUI set for another 0.5 s through
	/// DelayFalse, so taps in that window are ignored.
	/// </summary>
	public void ShowAlert(bool onOff) {
		if (onOff) {
			disabledUI = true;
			rightButton.gameObject.SetActive (true);
			leftButton.gameObject.SetActive (true);
			alertImage.gameObject.SetActive (true);
		} else {
			StartCoroutine(DelayFalse());
			rightButton.gameObject.SetActive (false);
			leftButton.gameObject.SetActive (false);
			alertImage.gameObject.SetActive (false);
		}
	}

	private IEnumerator DelayFalse() {
		yield return new WaitForSeconds (0.5f);
		disabledUI = false;
	}
	
	/// <summary>
	/// Left alert button: hides the dialog and controls and covers the screen with the opaque
	/// loading image. It shows a Maio ad when one is ready, then saves and loads Tips through
	/// goTips.
	/// </summary>
	public void OnLeftButtonClicked() {
		ShowAlert (false);
		
		SwitchButtons (false);
		fadingSprite.sprite = Resources.Load <Sprite>("ETC/LOADING");
		fadingSprite.material.color = new Color (1, 1, 1, 1f);

        if (Maio.CanShow()) {
            Maio.Show();
        }

        SaveData ();

		StartCoroutine (goTips ());
	}
	
	/// <summary>
	/// Right alert button only closes the dialog.
	/// </summary>
	public void OnRightButtonClicked() {
		searchSound.Play ();
		ShowAlert (false);
	}
	
	/// <summary>
	/// Saves again and waits 0.5 s before loading the Tips scene.
	/// </summary>
	private IEnumerator goTips() {
		
		searchSound.Play ();

		SaveData ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("Tips");
	}
	
	public void LoadData() {
		// The default 0 marks a device with no save.
		chapterNum = PlayerPrefs.GetInt ("CHAPTERNUM", 0);

		// Read in both branches; StrToBool turns anything except "True", including a missing key,
		// into false.
		japanMode = StrToBool (PlayerPrefs.GetString ("JAPANMODE"));
		
		// Fresh start: chapter 1, empty photo slots and the opening fade, then both save sets are
		// written. directionName and sceneName are not assigned here, so their current field
		// values become the saved start position.
		if (chapterNum == 0) {
			chapterNum = 1;
			photoImg0=photoImg1=photoImg2=photoImg3=photoImg4=photoImg5=photoImg6=photoImg7=photoImg8="BLANK";
			photoImg10=photoImg11=photoImg12=photoImg13=photoImg14=photoImg15=photoImg16=photoImg17=photoImg18="BLANK";
			entryFlag=true;
			SaveData();
			SavePhotoData();
		} else {
			LoadItemData("CAMERA");
			LoadItemData("REDKEY");
			LoadItemData("BINO");
			LoadItemData("NANKIN");
			LoadItemData("NANKINPLUG");
			LoadItemData("MEMO");
			LoadItemData("LUNCH");
			LoadItemData("DRIVER");
			LoadItemData("NIPPER");
			LoadItemData("CHAIN");
			LoadItemData("CHAINPLUG");
			LoadItemData("HAMMER");
			LoadItemData("CUP");
			LoadItemData("CUPWATER");
			LoadItemData("BREAD");
			LoadItemData("DISH");
			LoadItemData("PURPLEKEY");

			plateS = StrToBool (PlayerPrefs.GetString ("PLATE_S"));
			plateE1  = StrToBool (PlayerPrefs.GetString ("PLATE_E1"));
			plateE2  = StrToBool (PlayerPrefs.GetString ("PLATE_E2"));
			plateW1  = StrToBool (PlayerPrefs.GetString ("PLATE_W1"));
			plateW2  = StrToBool (PlayerPrefs.GetString ("PLATE_W2"));
			plateExit  = StrToBool (PlayerPrefs.GetString ("PLATE_EXIT"));
			nankinLock  = StrToBool (PlayerPrefs.GetString ("NANKINLOCK"));
			doorLock  = StrToBool (PlayerPrefs.GetString ("DOORLOCK"));
			doorWindowGimmick  = StrToBool (PlayerPrefs.GetString ("DOORWINDOWGIMMICK"));
			doorWindowGimmick2  = StrToBool (PlayerPrefs.GetString ("DOORWINDOWGIMMICK2"));
			bathroomDoorLock  = StrToBool (PlayerPrefs.GetString ("BATHROOMDOORLOCK"));
			toiletFlash  = StrToBool (PlayerPrefs.GetString ("TOILETFLASH"));
			doorWindowOpen  = StrToBool (PlayerPrefs.GetString ("DOORWINDOWOPEN"));
			waterGimmick  = StrToBool (PlayerPrefs.GetString ("WATERGIMMICK"));
			lookBed  = StrToBool (PlayerPrefs.GetString ("LOOKBED"));
			nextLock  = StrToBool (PlayerPrefs.GetString ("NEXTLOCK"));
			dishMachineLock = StrToBool (PlayerPrefs.GetString ("DISHMACHINELOCK"));

			// Position and back stack as last written by SaveData.
			sceneStock1 = PlayerPrefs.GetString ("SCENESTOCK1");
			sceneStock2 = PlayerPrefs.GetString ("SCENESTOCK2");
			sceneStock3 = PlayerPrefs.GetString ("SCENESTOCK3");
			sceneStock4 = PlayerPrefs.GetString ("SCENESTOCK4");
			directionName = PlayerPrefs.GetString ("DIRECTION");
			sceneName = PlayerPrefs.GetString ("SCENE");
			chapterNum = PlayerPrefs.GetInt ("CHAPTERNUM");
			tipsNum = PlayerPrefs.GetInt ("TIPSNUM");
			buttonStat = StrToBool (PlayerPrefs.GetString ("BUTTONSTAT"));
			entryFlag = StrToBool (PlayerPrefs.GetString ("ENTRYFLAG"));
		}
	}
	
	/// <summary>
	/// Writes every persisted field under fixed keys. Booleans go through bool.ToString(), which
	/// gives the "True"/"False" text that StrToBool expects.
	/// </summary>
	public void SaveData() {
		SaveItemData ("CAMERA");
		SaveItemData ("REDKEY");
		SaveItemData ("BINO");
		SaveItemData ("NANKIN");
		SaveItemData ("NANKINPLUG");
		SaveItemData ("MEMO");
		SaveItemData ("LUNCH");
		SaveItemData ("DRIVER");
		SaveItemData ("NIPPER");
		SaveItemData ("CHAIN");
		SaveItemData ("CHAINPLUG");
		SaveItemData ("HAMMER");
		SaveItemData ("CUP");
		SaveItemData ("CUPWATER");
		SaveItemData ("BREAD");
		SaveItemData ("DISH");
		SaveItemData ("PURPLEKEY");
		
		PlayerPrefs.SetString ("PLATE_S", plateS.ToString ());
		PlayerPrefs.SetString ("PLATE_E1", plateE1.ToString ());
		PlayerPrefs.SetString ("PLATE_E2", plateE2.ToString ());
		PlayerPrefs.SetString ("PLATE_W1", plateW1.ToString ());
		PlayerPrefs.SetString ("PLATE_W2", plateW2.ToString ());
		PlayerPrefs.SetString ("PLATE_EXIT", plateExit.ToString ());
		PlayerPrefs.SetString ("NANKINLOCK", nankinLock.ToString ());
		PlayerPrefs.SetString ("DOORLOCK", doorLock.ToString ());
		PlayerPrefs.SetString ("DOORWINDOWGIMMICK", doorWindowGimmick.ToString ());
		PlayerPrefs.SetString ("DOORWINDOWGIMMICK2", doorWindowGimmick2.ToString ());
		PlayerPrefs.SetString ("BATHROOMDOORLOCK", bathroomDoorLock.ToString ());
		PlayerPrefs.SetString ("TOILETFLASH", toiletFlash.ToString ());
		PlayerPrefs.SetString ("DOORWINDOWOPEN", doorWindowOpen.ToString ());
		PlayerPrefs.SetString ("WATERGIMMICK", waterGimmick.ToString ());
		PlayerPrefs.SetString ("LOOKBED", lookBed.ToString ());
		PlayerPrefs.SetString ("NEXTLOCK", nextLock.ToString ());
		PlayerPrefs.SetString ("DISHMACHINELOCK", dishMachineLock.ToString ());
		
		PlayerPrefs.SetString ("SCENESTOCK1", sceneStock1);
		PlayerPrefs.SetString ("SCENESTOCK2", sceneStock2);
		PlayerPrefs.SetString ("SCENESTOCK3", sceneStock3);
		PlayerPrefs.SetString ("SCENESTOCK4", sceneStock4);
		PlayerPrefs.SetString ("DIRECTION", directionName);
		PlayerPrefs.SetString ("SCENE", sceneName);
		PlayerPrefs.SetInt ("CHAPTERNUM", chapterNum);
		PlayerPrefs.SetInt ("TIPSNUM", tipsNum);
		// japanMode is written with the rest, so a language change reaches storage on the next
		// save.
		PlayerPrefs.SetString ("JAPANMODE", japanMode.ToString ());
		PlayerPrefs.SetString ("BUTTONSTAT", buttonStat.ToString ());
		PlayerPrefs.SetString ("ENTRYFLAG", entryFlag.ToString ());
	}

	/// <summary>
	/// Missing keys default to "BLANK", which SetScene treats as an empty layer; with no stored
	/// photo, the camera view shows the no-photo frame.
	/// </summary>
	public void LoadPhotoData() {
		photoImg0 = PlayerPrefs.GetString ("PHOTOIMG0","BLANK");
		photoImg1 = PlayerPrefs.GetString ("PHOTOIMG1","BLANK");
		photoImg2 = PlayerPrefs.GetString ("PHOTOIMG2","BLANK");
		photoImg3 = PlayerPrefs.GetString ("PHOTOIMG3","BLANK");
		photoImg4 = PlayerPrefs.GetString ("PHOTOIMG4","BLANK");
		photoImg5 = PlayerPrefs.GetString ("PHOTOIMG5","BLANK");
		photoImg6 = PlayerPrefs.GetString ("PHOTOIMG6","BLANK");
		photoImg7 = PlayerPrefs.GetString ("PHOTOIMG7","BLANK");
		photoImg8 = PlayerPrefs.GetString ("PHOTOIMG8","BLANK");
		photoImg10 = PlayerPrefs.GetString ("PHOTOIMG10","BLANK");
		photoImg11 = PlayerPrefs.GetString ("PHOTOIMG11","BLANK");
		photoImg12 = PlayerPrefs.GetString ("PHOTOIMG12","BLANK");
		photoImg13 = PlayerPrefs.GetString ("PHOTOIMG13","BLANK");
		photoImg14 = PlayerPrefs.GetString ("PHOTOIMG14","BLANK");
		photoImg15 = PlayerPrefs.GetString ("PHOTOIMG15","BLANK");
		photoImg16 = PlayerPrefs.GetString ("PHOTOIMG16","BLANK");
		photoImg17 = PlayerPrefs.GetString ("PHOTOIMG17","BLANK");
		photoImg18 = PlayerPrefs.GetString ("PHOTOIMG18","BLANK");
	}
	
	/// <summary>
	/// Called after every camera shot and on a fresh start.
	/// </summary>
	public void SavePhotoData() {
		PlayerPrefs.SetString ("PHOTOIMG0", photoImg0);
		PlayerPrefs.SetString ("PHOTOIMG1", photoImg1);
		PlayerPrefs.SetString ("PHOTOIMG2", photoImg2);
		PlayerPrefs.SetString ("PHOTOIMG3", photoImg3);
		PlayerPrefs.SetString ("PHOTOIMG4", photoImg4);
		PlayerPrefs.SetString ("PHOTOIMG5", photoImg5);
		PlayerPrefs.SetString ("PHOTOIMG6", photoImg6);
		PlayerPrefs.SetString ("PHOTOIMG7", photoImg7);
		PlayerPrefs.SetString ("PHOTOIMG8", photoImg8);
		PlayerPrefs.SetString ("PHOTOIMG10", photoImg10);
		PlayerPrefs.SetString ("PHOTOIMG11", photoImg11);
		PlayerPrefs.SetString ("PHOTOIMG12", photoImg12);
		PlayerPrefs.SetString ("PHOTOIMG13", photoImg13);
		PlayerPrefs.SetString ("PHOTOIMG14", photoImg14);
		PlayerPrefs.SetString ("PHOTOIMG15", photoImg15);
		PlayerPrefs.SetString ("PHOTOIMG16", photoImg16);
		PlayerPrefs.SetString ("PHOTOIMG17", photoImg17);
		PlayerPrefs.SetString ("PHOTOIMG18", photoImg18);
	}
}

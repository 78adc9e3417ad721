/*
 * Checks the rules that the features depend on, each test starting from PlayTest's saves. Wrong
 * codes, panel orders and bulb orders must leave their locks shut. The tip shown must follow
 * puzzle progress, and hidden buttons and the alert must block input. The tests also cover item
 * paging, the camera's photo cycle, restoring a resumed save, and the two ways the holiday room
 * ends the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the features rest on: wrong codes and orders, tips, hidden buttons, paging, photos, saves and the end.
public class RuleTests : PlayTest {
	[Fact]
	public void AWrongCodeLeavesEachLockShut() {
		New();
		// One extra tap on the first digit makes the shelf code wrong, so the lock stays shut.
		string shown = Play("tap 135 620", "tap 540 610", "tap 85 645", "tap 85 645", "tap 85 645", "tap 85 645", "tap 195 645", "tap 300 645", "tap 515 645", "tap 515 645");
		Assert.Contains("overLay2 CloseUp/PLOCK1_1\n", shown);
		Assert.True(host.game.nankinLock);
		Saved("NANKIN=1");
		// The padlock from the NANKIN item gets a wrong code and stays owned, with status 1 rather
		// than 7.
		shown = Play("click item1", "click item1", "tap 300 800", "tap 85 645", "tap 85 645", "tap 85 645", "tap 85 645", "tap 85 645", "tap 300 645", "tap 300 645", "tap 405 645", "tap 405 645", "tap 405 645");
		Assert.Contains("overLay3 Item/NANKIN1_1\n", shown);
		Assert.Equal("1", PlayerPrefs.GetString("NANKIN"));
		Saved("DIRECTION=HE");
		// From HE the next lock gets a wrong code and stays locked.
		shown = Play("tap 300 725", "tap 540 610", "tap 85 645", "tap 195 645", "tap 195 645", "tap 195 645", "tap 300 645", "tap 300 645", "tap 405 645", "tap 405 645", "tap 405 645");
		Assert.Contains("baseLayer CloseUp/NEXTLOCK\n", shown);
		Assert.True(host.game.nextLock);
	}

	[Fact]
	public void AWrongPanelOrBulbOrderStartsAgain() {
		Saved("BINO=1");
		// The panels are tapped out of order, so the window stays shut.
		Play("tap 300 485", "tap 435 612", "tap 435 777", "tap 165 612", "tap 435 612", "tap 165 612", "tap 165 777");
		Assert.False(host.game.doorWindowOpen);
		Saved("DIRECTION=GW", "LOOKBED=True");
		// Even with the bed looked at, a wrong bulb order leaves the sink dry.
		Play("tap 215 620", "tap 470 645", "tap 130 645", "tap 470 645", "tap 130 645", "tap 470 645", "tap 470 645", "tap 130 645", "tap 130 645", "tap 470 645");
		Assert.False(host.game.waterGimmick);
	}

	[Fact]
	public void TheSinkBulbsNeedTheBedLookedAt() {
		// This is the right bulb order, which fails without LOOKBED and works once it is saved.
		string[] bulbs = { "tap 215 620", "tap 470 645", "tap 130 645", "tap 130 645", "tap 470 645", "tap 470 645", "tap 130 645", "tap 130 645", "tap 470 645" };
		Saved("DIRECTION=GW");
		Play(bulbs);
		Assert.False(host.game.waterGimmick);
		Saved("DIRECTION=FS");
		Assert.Contains("baseLayer CloseUp/PRISONBED\n", Play("tap 115 470"));
		// The LOOKBED value that the bed tap saved is copied into the next resumed save.
		Saved("DIRECTION=GW", "LOOKBED=" + PlayerPrefs.GetString("LOOKBED"));
		Assert.Contains("overLay2 CloseUp/SINK_WATER\n", Play(bulbs));
	}

	/// <summary>
	/// Each added key marks one more puzzle as done, and the expected tip rises by one, from 65 to
	/// 74.
	/// </summary>
	[Theory]
	[InlineData(65)]
	[InlineData(66, "NANKINLOCK=False")]
	[InlineData(67, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True")]
	[InlineData(68, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1")]
	[InlineData(69, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1")]
	[InlineData(70, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False")]
	[InlineData(71, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False", "WATERGIMMICK=True")]
	[InlineData(72, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False", "WATERGIMMICK=True", "DOORWINDOWGIMMICK2=True")]
	[InlineData(73, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False", "WATERGIMMICK=True", "DOORWINDOWGIMMICK2=True", "REDKEY=7")]
	[InlineData(74, "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False", "WATERGIMMICK=True", "DOORWINDOWGIMMICK2=True", "REDKEY=7", "NEXTLOCK=False")]
	public void TheTipFollowsTheProgress(int tip, params string[] progress) {
		// JAPANMODE is added so the tips button is shown.
		Saved(progress.Append("JAPANMODE=True").ToArray());
		Assert.Contains("alert", Play("click tips"));
		Assert.Equal(tip, host.game.tipsNum);
	}

	[Fact]
	public void WithAllDoneTheTipsButtonGoesStraightToTips() {
		// With every puzzle done, including the dish machine, there is no alert and TIPSNUM is
		// saved as 15.
		Saved("JAPANMODE=True", "NANKINLOCK=False", "DOORWINDOWGIMMICK=True", "DRIVER=1", "NANKINPLUG=1", "PLATE_EXIT=False", "WATERGIMMICK=True", "DOORWINDOWGIMMICK2=True", "REDKEY=7", "NEXTLOCK=False", "DISHMACHINELOCK=False");
		Assert.Contains("scene Tips", Play("click tips"));
		Assert.Equal(15, PlayerPrefs.GetInt("TIPSNUM"));
	}

	[Fact]
	public void HiddenButtonsAndTheDisabledUiIgnoreInput() {
		NewScene("Game", "JAPANMODE=True");
		Assert.StartsWith("no button goBack shown", Play("click goBack"));
		Assert.StartsWith("no button turnRight shown", Play("tap 478 450", "click turnRight"));
		// While the tips alert is up, the turn click and the shelf tap change nothing, so the
		// direction stays FN and no close-up opens.
		Play("click goBack", "click tips", "click turnRight", "tap 135 620");
		Assert.Equal("FN", host.game.directionName);
		Assert.Equal("BLANK", host.game.sceneName);
		// Without FROMINFO the End scene doesn't show its information button at the start.
		NewScene("End");
		Assert.StartsWith("no button information shown", Play("click information"));
	}

	[Fact]
	public void ItemBoxesPagePastSevenItems() {
		// With eight items, the first page holds six, and the seventh box shows RightArrow.
		Assert.Contains("items CAMERA REDKEY BINO NANKIN NANKINPLUG MEMO RightArrow\n", Saved("CAMERA=1", "REDKEY=1", "BINO=1", "NANKIN=1", "NANKINPLUG=1", "MEMO=1", "LUNCH=1", "DRIVER=1"));
		// item7 turns the page, putting LeftArrow in the first box, and item3 then selects DRIVER.
		Assert.Contains("items LeftArrow LUNCH [DRIVER] BLANK", Play("click item7", "click item3"));
		Assert.Contains("items CAMERA REDKEY BINO NANKIN NANKINPLUG MEMO RightArrow\n", Play("click item1"));
	}

	[Fact]
	public void TheCameraViewCyclesThroughThePhotosBackToNone() {
		Saved("CAMERA=1");
		// With no photos the camera view shows an empty frame, and a further tap returns to the
		// camera item itself.
		Assert.Contains("baseLayer Item/NOPHOTOFRAME\n", Play("click item1", "click item1", "tap 300 650"));
		Assert.Contains("baseLayer ETC/BASE\noverLay1 Item/CAMERA\n", Play("tap 300 650"));
		// Two photos are taken, of FN and then of FE, before the view is opened again.
		Play("click goBack", "click item1", "tap 300 650", "click turnRight", "click item1", "tap 300 650", "click item1", "click item1");
		// The taps show FE, then FN, then return to the camera with no photo.
		Assert.Contains("baseLayer Room/FE\n", Play("tap 300 650"));
		Assert.Contains("baseLayer Room/FN\n", Play("tap 300 650"));
		Assert.Contains("baseLayer ETC/BASE\noverLay1 Item/CAMERA\n", Play("tap 300 650"));
	}

	[Fact]
	public void ResumingRestoresItemsLocksSceneAndPhotos() {
		New();
		// The test takes the camera, photographs FN and opens the shelf padlock before quitting.
		Play("tap 478 450", "tap 300 650", "click goBack", "click goBack", "click item1", "tap 300 650");
		Play(openShelfPadlock);
		Engine.Quit();
		string shown = Run();
		Assert.Contains("baseLayer CloseUp/PLATE_N_BINO\n", shown);
		Assert.Contains("items CAMERA BLANK", shown);
		Assert.False(host.game.nankinLock);
		Assert.Contains("baseLayer Room/FN\noverLay2 Room/FN_LOCKED\n", Play("click item1", "click item1", "tap 300 650"));
	}

	[Fact]
	public void TheHolidayRoomsDoorOrAThirdTurnEndsTheGame() {
		Saved("DIRECTION=1W");
		// Tapping the holiday room's door loads End.
		Assert.Contains("scene End", Play("tap 125 620"));
		Saved("DIRECTION=1W");
		// Two right turns don't end the game, but the following left turn does.
		Assert.DoesNotContain("scene End", Play("click turnRight", "click turnRight"));
		Assert.Contains("scene End", Play("click turnLeft"));
	}

	[Fact]
	public void TheLunchOpensIntoCupDishAndBreadAndTheBreadHidesTheDriver() {
		Saved("LUNCH=1");
		// The lunch opens into three items, whose boxes replace its own.
		Assert.Contains("items CUP BREAD DISH BLANK", Play("click item1", "click item1", "tap 300 650"));
		Assert.Contains("overLay1 Item/BREAD2\n", Play("tap 300 650"));
		// After the bread is shown as BREAD2, another tap puts the driver first among the items.
		Assert.Contains("items DRIVER CUP DISH BLANK", Play("tap 300 650"));
	}

	[Fact]
	public void TheEndThankYouIsInJapaneseInJapaneseMode() {
		Assert.Contains("thankYou ETC/END_VENDREDI\n", NewScene("End", "JAPANMODE=True", "FROMINFO=True"));
	}
}

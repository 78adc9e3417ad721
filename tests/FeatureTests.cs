/*
 * Each test starts a scene through PlayTest, either New for a fresh save or Saved to resume a new
 * game's save with edited keys. It drives the scene with taps at screen coordinates, button clicks
 * and waits. It then checks the text that Host.Step reports for the last command, a controller
 * field, or a saved PlayerPrefs value.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// What a player does in the game, a test each, played as a player plays it.
public class FeatureTests : PlayTest {
	[Fact]
	public void NewGameFadesTheTitleInOverThePrison() {
		string shown = New();
		Assert.Contains("baseLayer Room/FN\n", shown);
		// Two seconds after the start, the title mask is still fading in, so its alpha prints
		// below 1.
		Assert.Matches("fadingMask ETC/FRIDAY 0\\.[0-9]+\n", shown);
		// "wait 1" runs three more seconds, after which the mask no longer shows.
		Assert.DoesNotContain("fadingMask", Play("wait 1"));
		Assert.Contains("fadingMask ETC/VENDREDI", New("JAPANMODE=True"));
	}

	[Fact]
	public void TurningLooksAroundTheRoom() {
		New();
		// From FN, turning right gives FE, two lefts from there give FW, and one more left gives
		// FS.
		Assert.Contains("baseLayer Room/FE\n", Play("click turnRight"));
		Assert.Contains("baseLayer Room/FW\n", Play("click turnLeft", "click turnLeft"));
		Assert.Contains("baseLayer Room/FS\n", Play("click turnLeft"));
	}

	[Fact]
	public void GoBackReturnsThroughTheStackedScenesAndLeavesTheItemView() {
		// The saved game faces south with the south plate open and the camera owned.
		Saved("DIRECTION=FS", "PLATE_S=False", "CAMERA=1");
		Assert.Contains("baseLayer CloseUp/HOLE_W1\n", Play("tap 300 900", "tap 300 650", "tap 185 650"));
		Assert.Contains("baseLayer CloseUp/BRANCH\n", Play("click goBack"));
		Assert.Contains("baseLayer Room/FS_OPEN\n", Play("click goBack"));
		// The first click selects the camera and the second shows it large.
		Assert.Contains("overLay1 Item/CAMERA", Play("click item1", "click item1"));
		// Going back from the item view brings back the turning buttons.
		Assert.Contains("buttons turnRight turnLeft information", Play("click goBack"));
	}

	[Fact]
	public void TappingAnItemsSpotOwnsItAndShowsItLarge() {
		New();
		Assert.Contains("baseLayer CloseUp/PRISONDUSTBOX_CAMERA\n", Play("tap 478 450"));
		string shown = Play("tap 300 650");
		Assert.Contains("overLay1 Item/CAMERA\n", shown);
		Assert.Contains("items CAMERA BLANK", shown);
		Assert.Contains("getItem", shown);
	}

	[Fact]
	public void AnItemBoxSelectsThenShowsTheItemLarge() {
		Saved("CAMERA=1", "BINO=1");
		Assert.Contains("items CAMERA [BINO] BLANK", Play("click item2"));
		string shown = Play("click item2");
		Assert.Contains("overLay1 Item/BINO\n", shown);
		// While an item is shown large, only goBack and information are offered.
		Assert.Contains("buttons goBack information\n", shown);
	}

	[Fact]
	public void SelectedItemsAreUsedOnSpotsAndCombined() {
		Saved("DIRECTION=FS", "DRIVER=1");
		Assert.Contains("screw", Play("tap 300 900", "click item1", "tap 300 650"));
		// The opened plate is checked one step later, after two more seconds.
		Assert.Contains("baseLayer CloseUp/PLATE_S_OPEN\n", Play("wait 0"));
		Assert.Contains("baseLayer CloseUp/PRISONEXIT\n", Play("tap 300 650", "tap 415 695", "tap 300 685"));
		// 7 is the used status from Item's comment.
		Assert.Equal("7", PlayerPrefs.GetString("DRIVER"));
		Saved("CHAIN=1", "NANKINPLUG=1");
		// With one item shown large and the other selected, the tap combines them into CHAINPLUG,
		// which replaces both in the boxes.
		string shown = Play("click item2", "click item2", "click item1", "tap 300 650");
		Assert.Contains("overLay1 Item/CHAINPLUG\n", shown);
		Assert.Contains("items CHAINPLUG BLANK", shown);
	}

	[Fact]
	public void TheShelfPadlockOpensToItsCode() {
		New();
		string shown = Play(openShelfPadlock);
		Assert.Contains("baseLayer CloseUp/PLATE_N_BINO\n", shown);
		Assert.Contains("unlock keyChain", shown);
		Assert.False(host.game.nankinLock);
	}

	[Fact]
	public void TheDoorWindowPanelsInOrderOpenTheWindow() {
		Saved("BINO=1");
		Play("tap 300 485", "tap 435 612", "tap 435 777", "tap 435 612", "tap 165 612");
		string shown = Play("tap 165 777");
		Assert.Contains("baseLayer CloseUp/DOORWINDOW_BREAD\n", shown);
		Assert.Contains("karakuri shelfOpen", shown);
		Assert.Equal("7", PlayerPrefs.GetString("MEMO"));
	}

	[Fact]
	public void TheCameraTakesAPhotoThatItsViewShows() {
		Saved("CAMERA=1");
		Assert.Contains("camera", Play("click item1", "tap 300 650"));
		// The photo is saved as the sprite name of the view it was taken of.
		Assert.Equal("Room/FN", PlayerPrefs.GetString("PHOTOIMG0"));
		string shown = Play("click item1", "click item1", "tap 300 650");
		// The photo view redraws the saved view with its overlay, then the frame on overLay9.
		Assert.Contains("baseLayer Room/FN\noverLay2 Room/FN_LOCKED\n", shown);
		Assert.Contains("overLay9 Item/PHOTOFRAME\n", shown);
	}

	[Fact]
	public void TheOpenedDoorLeadsToTheNextRoomWithAFade() {
		Saved("DOORLOCK=False");
		Assert.Contains("baseLayer Room/HN\n", Play("tap 300 600"));
		Assert.Equal("ETC/FADINGMASK", host.game.fadingMask.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TipsInJapaneseModeAskThenGoToTheTipsScene() {
		// The tips button is offered only in Japanese mode.
		Assert.Contains("buttons turnRight turnLeft information tips\n", New("JAPANMODE=True"));
		Assert.Contains("alert", Play("click tips"));
		// "right" dismisses the alert, and "left" confirms it and loads Tips.
		Assert.DoesNotContain("alert", Play("click right"));
		Assert.Contains("scene Tips", Play("click tips", "click left"));
		Assert.Equal(65, PlayerPrefs.GetInt("TIPSNUM"));
	}

	[Fact]
	public void InformationSavesAndGoesToTheInfoScene() {
		New();
		// Leaving for Info saves the current direction, FE after one right turn.
		Assert.Contains("scene Info", Play("click turnRight", "click information"));
		Assert.Equal("Info", host.leftFor);
		Assert.Equal("FE", PlayerPrefs.GetString("DIRECTION"));
	}

	[Fact]
	public void ANewRunResumesTheSavedGame() {
		New();
		Play("tap 478 450", "tap 300 650", "click goBack");
		// Quit saves the prefs, and Run starts a new Host over the same file.
		Engine.Quit();
		string shown = Run();
		Assert.Contains("baseLayer CloseUp/PRISONDUSTBOX\n", shown);
		Assert.Contains("items CAMERA BLANK", shown);
	}

	[Fact]
	public void TheEndSceneFadesInThenLoopsItsPictures() {
		Assert.Contains("sounds doorClose", NewScene("End"));
		string shown = Play("wait 10");
		Assert.Contains("EndScene ETC/ENDSCENE_VENDREDI2\nthankYou ETC/END_FRIDAY\ncopyRight ETC/COPYRIGHT\nbuttons information\n", shown);
		Assert.Contains("EndScene ETC/ENDSCENE_VENDREDI3\n", Play("wait 3"));
		Assert.Equal("True", PlayerPrefs.GetString("CLEAREDFLAG"));
		Assert.Equal(2, PlayerPrefs.GetInt("CHAPTERNUM"));
		// With FROMINFO=True the finished screen shows at once, and FROMINFO is saved back as
		// False.
		Assert.Contains("EndScene ETC/ENDSCENE_VENDREDI2\nthankYou ETC/END_FRIDAY\ncopyRight ETC/COPYRIGHT\nbuttons information\n", NewScene("End", "FROMINFO=True"));
		Assert.Equal("False", PlayerPrefs.GetString("FROMINFO"));
		// After a long wait the pictures are still cycling.
		Assert.Contains("EndScene ETC/ENDSCENE_VENDREDI\n", Play("wait 1000"));
		Assert.Contains("EndScene ETC/ENDSCENE_VENDREDI\n", Play("wait 5"));
	}

	[Fact]
	public void TheEndScenesInformationButtonGoesToInfo() {
		NewScene("End", "FROMINFO=True");
		Assert.Contains("scene Info", Play("click information"));
	}

	[Fact]
	public void TheWholeEscapeReachesTheEndScene() {
		New();
		// escape.txt is read from the working directory, and every line's report is joined and
		// searched for the End load.
		string[] steps = File.ReadAllLines("escape.txt");
		Assert.Contains("scene End", string.Concat(steps.Select(s => host.Step(s))));
		Assert.Equal("Info", host.leftFor);
	}
}

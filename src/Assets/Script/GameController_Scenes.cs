/*
 * Turns game state into a layered picture and turns screen taps into state changes. SetScene
 * clears the ten sprite layers and picks resource paths from item mode, the close-up or room view,
 * item statuses and puzzle flags. It prefixes the paths with a folder, loads them, then updates
 * fades, ambient loops, buttons and the item bar. CheckAction runs for each tap while input is
 * enabled: it hit-tests the TouchPoint regions, changes views, flags and item statuses, and
 * usually ends with SetScene. The unlock and puzzle coroutines block input, wait, play sounds,
 * apply their result, save and redraw, and SetItemStatus also saves and redraws on every call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public partial class GameController : MonoBehaviour {

    /// <summary>
    /// Identifier passed to Maio.Start in Start.
    /// </summary>
    public const string MEDIA_ID = "YOUR_MAIO_MEDIA_ID"; // maio管理画面から確認できるmediaID

	/// <summary>
	/// Rebuilds the whole picture from state. All ten layers are cleared, then only layers whose
	/// path ends up different from "BLANK" are loaded, so a layer stays empty unless some rule
	/// below picks an image.
	/// </summary>
	public void SetScene() {
		for (int i = 0; i <= 9; i++) {
			ClearSceneImage(i);
		}

		baseStr = ol1Str = ol2Str = ol3Str = ol4Str = ol5Str = ol6Str = ol7Str= ol8Str = ol9Str = "BLANK";
		
		// Item view: a plain background, white when nowMode is set, with the item picture
		// Item/<currentItemName> on overlay 1.
		if (itemMode) {
			if(nowMode){
				baseStr = "ETC/WHITE";
			}else{
				baseStr = "ETC/BASE";
			}
			ol1Str = "Item/" + currentItemName;

			// nowPhoto 1 replays the newest photo and 2 the older one, with a frame on overlay 9
			// in both cases. The stored strings already hold full Room/ or CloseUp/ paths, because
			// CameraFlashAnime copied finished layer paths.
			if(currentItemName=="CAMERA"){
				if(nowPhoto==1){
					// Before any photo is taken, the base becomes the no-photo frame.
					if(photoImg0=="BLANK"){
						if(nowMode){
							baseStr = "Item/NOPHOTOFRAME_W";
						}else{
							baseStr = "Item/NOPHOTOFRAME";
						}
					}else{
						baseStr=photoImg0;
					}
					ol1Str=photoImg1;
					ol2Str=photoImg2;
					ol3Str=photoImg3;
					ol4Str=photoImg4;
					ol5Str=photoImg5;
					ol6Str=photoImg6;
					ol7Str=photoImg7;
					ol8Str=photoImg8;
					if(nowMode){
						ol9Str="Item/PHOTOFRAME_W";
					}else{
						ol9Str="Item/PHOTOFRAME";
					}
				}else if(nowPhoto==2){
					baseStr=photoImg10;
					ol1Str=photoImg11;
					ol2Str=photoImg12;
					ol3Str=photoImg13;
					ol4Str=photoImg14;
					ol5Str=photoImg15;
					ol6Str=photoImg16;
					ol7Str=photoImg17;
					ol8Str=photoImg18;
					if(nowMode){
						ol9Str="Item/PHOTOFRAME_W";
					}else{
						ol9Str="Item/PHOTOFRAME";
					}
				}
			}
			// The memo picture has a Japanese variant.
			if(currentItemName=="MEMO" && japanMode){
				ol1Str="Item/MEMO_J";
			}
			
			// itemLook switches DISH, BREAD and NANKIN to their second picture.
			if(currentItemName=="DISH" && itemLook){
				ol1Str="Item/DISH2";
			}
			if(currentItemName=="BREAD" && itemLook){
				ol1Str="Item/BREAD2";
			}
			// The zoomed padlock also shows each dial on overlays 3 to 7; for example, num1 = 5
			// loads Item/NANKIN1_5.
			if(currentItemName=="NANKIN" && itemLook){
				ol1Str="Item/NANKIN2";
				ol3Str="Item/NANKIN1_"+num1;
				ol4Str="Item/NANKIN2_"+num2;
				ol5Str="Item/NANKIN3_"+num3;
				ol6Str="Item/NANKIN4_"+num4;
				ol7Str="Item/NANKIN5_"+num5;
			}
		} else {
			// Room view: the paths below are short names that get the Room/ prefix at the end.
			if (sceneName == "BLANK") {
	            // The direction key itself is the default base (for example, "GN" becomes
	            // Room/GN); the four area "1" views use their _VEN images instead.
	            baseStr=directionName;

	            if (directionName == "1N") {
	                baseStr = "1N_VEN";
	            } else if (directionName == "1E") {
	                baseStr = "1E_VEN";
	            } else if (directionName == "1W") {
	                baseStr = "1W_VEN";
	            } else if (directionName == "1S") {
	                baseStr = "1S_VEN";
	            }

	            // Door wall. While doorLock is set, overlays show the padlock or the items lying
	            // there, and an open door window swaps the base for the stage whose item is still
	            // in place. Once the door is unlocked, the open door replaces the base.
	            if (directionName == "FN") {
					if(doorLock){
						if(nankinLock){
							ol2Str="FN_LOCKED";
						}else{
							if(GetItemStatus("BINO")==ORIGIN){
								ol2Str="FN_BINO";
							}
							if(GetItemStatus("NANKIN")==ORIGIN){
								ol3Str="FN_FALLENLOCK";
							}
						}
						if(doorWindowOpen){
							if(doorWindowGimmick && GetItemStatus("LUNCH")==ORIGIN){
								baseStr="FN_BREAD";
							}else if(doorWindowGimmick2 && GetItemStatus("NIPPER")==ORIGIN){
								baseStr="FN_WINDOWOPEN";
							}
						}
					}else{
						baseStr="FN_DOOROPEN";
					}
	            } else if (directionName == "FE") {
	                // Later checks override earlier ones: with both plates removed the third check
	                // wins, so the base is FE_OPEN12, not FE_OPEN2.
	                if(!plateE1){
	                    baseStr="FE_OPEN1";
	                }
	                if(!plateE2){
	                    baseStr="FE_OPEN2";
	                }
	                if(!plateE1 && !plateE2){
	                    baseStr="FE_OPEN12";
	                }
	            } else if (directionName == "FW") {
	                // Same override order as the east wall.
	                if(!plateW1){
	                    baseStr="FW_OPEN1";
	                }
	                if(!plateW2){
	                    baseStr="FW_OPEN2";
	                }
	                if(!plateW1 && !plateW2){
	                    baseStr="FW_OPEN12";
	                }
	            } else if (directionName == "FS") {
	                // The south plate's open image replaces the wall once plateS is false.
	                if(!plateS){
	                    baseStr="FS_OPEN";
	                }
	            }

	            // Once CHAIN has left ORIGIN, the GN and GW views show the wall without it.
	            if (directionName == "GN") {
					if(GetItemStatus("CHAIN")!=ORIGIN){
						baseStr="GN_NOCHAIN";
					}
	            } else if (directionName == "GE") {
					// While the machine is locked, the base follows the dish: placed, then broken
					// once HAMMER is used. After unlocking it shows the open machine, with the key
					// until PURPLEKEY is taken.
					if(dishMachineLock){
						if(GetItemStatus("DISH")==DISPOSED){
							if(GetItemStatus("HAMMER")==DISPOSED){
								baseStr="GE_BROKENDISH";
							}else{
								baseStr="GE_DISH";
							}
						}
					}else{
						if(GetItemStatus("PURPLEKEY")==ORIGIN){
							baseStr="GE_OPEN_KEY";
						}else{
							baseStr="GE_OPEN";
						}
					}

	            } else if (directionName == "GW") {
					if(GetItemStatus("CHAIN")!=ORIGIN){
						baseStr="GW_NOCHAIN";
					}
	            } else if (directionName == "GS") {
					// Opened bathroom door.
					if(!bathroomDoorLock){
						baseStr="GS_OPEN";
					}
	            }

	            if (directionName == "HN") {

	            } else if (directionName == "HE") {
	                // HE shows the locked plate until nextLock clears, then the hammer until it is
	                // taken.
	                if(nextLock){
	                    baseStr="HE_LOCKED";
	                }else if(GetItemStatus("HAMMER")==ORIGIN){
	                    baseStr="HE_HAMMER";
	                }
	            } else if (directionName == "HW") {

	            } else if (directionName == "HS") {

	            }

	            // Each non-"BLANK" path gets the folder prefix; "BLANK" stays as the marker that
	            // skips loading.
	            if(baseStr!="BLANK"){
	                baseStr="Room/"+baseStr;
	            }
	            if(ol1Str!="BLANK"){
	                ol1Str="Room/"+ol1Str;
	            }
	            if(ol2Str!="BLANK"){
	                ol2Str="Room/"+ol2Str;
	            }
	            if(ol3Str!="BLANK"){
	                ol3Str="Room/"+ol3Str;
	            }
	            if(ol4Str!="BLANK"){
	                ol4Str="Room/"+ol4Str;
	            }
	            if(ol5Str!="BLANK"){
	                ol5Str="Room/"+ol5Str;
	            }
	            if(ol6Str!="BLANK"){
	                ol6Str="Room/"+ol6Str;
	            }
	            if(ol7Str!="BLANK"){
	                ol7Str="Room/"+ol7Str;
	            }
	            if(ol8Str!="BLANK"){
	                ol8Str="Room/"+ol8Str;
	            }
	            if(ol9Str!="BLANK"){
	                ol9Str="Room/"+ol9Str;
	            }
			} else {
				// Close-up: the base defaults to the scene key, and the checks below may replace
				// it or add overlays.
				baseStr = sceneName;
	            if(sceneName=="DISHMACHINE"){
					if(dishMachineLock){
						if(GetItemStatus("DISH")==DISPOSED){
							if(GetItemStatus("HAMMER")==DISPOSED){
								// The tap counter is part of the image name; for example,
								// DISHMACHINE_DISH3 after three taps.
								ol2Str="DISHMACHINE_BROKENDISH"+gimmickTrigger;
							}else{
								ol2Str="DISHMACHINE_DISH"+gimmickTrigger;
							}
						}
					}else{
						if(GetItemStatus("PURPLEKEY")==ORIGIN){
							baseStr="DISHMACHINE_OPEN_KEY";
						}else{
							baseStr="DISHMACHINE_OPEN";
						}
					}
	            }
	            // nextLock shows the locked plate. Otherwise sceneLook means the plate is open,
	            // and the hammer appears until it is taken.
	            if(sceneName=="NEXTPLATE"){
					if(nextLock){
						baseStr="NEXTPLATE_LOCKED";
					}else if(sceneLook){
						if(GetItemStatus("HAMMER")==ORIGIN){
							baseStr="NEXTPLATE_OPEN_HAMMER";
						}else{
							baseStr="NEXTPLATE_OPEN";
						}
					}else{
						if(GetItemStatus("HAMMER")==ORIGIN){
							baseStr="NEXTPLATE_HAMMER";
						}
					}
	            }
	            // sceneLook means the drain cover is open; REDKEY shows in either state until it
	            // is taken.
	            if(sceneName=="SHOWERBASE"){
					if(sceneLook){
						if(GetItemStatus("REDKEY")==ORIGIN){
							baseStr="SHOWERBASE_OPEN_KEY";
						}else{
							baseStr="SHOWERBASE_OPEN";
						}
					}else{
						if(GetItemStatus("REDKEY")==ORIGIN){
							baseStr="SHOWERBASE_KEY";
						}else{
							baseStr="SHOWERBASE";
						}
					}
	            }
	            // Base and overlay are chosen independently: the chain disappears once taken, and
	            // overlay 2 shows either the mark after the flush or the water poured before it.
	            if(sceneName=="TOILET"){
					if(GetItemStatus("CHAIN")!=ORIGIN){
						baseStr="TOILET_NOCHAIN";
					}
					if(toiletFlash){
						ol2Str="TOILET_MARK";
					}else if(GetItemStatus("CUPWATER")==DISPOSED){
						ol2Str="TOILET_WATER";
					}
	            }
	            if(sceneName=="BATHROOMDOOR" && !bathroomDoorLock){
	                baseStr="BATHROOMDOOR_OPEN";
	            }
	            // sceneLook adds the running-water overlay.
	            if(sceneName=="SINK"){
	                if(sceneLook){
	                    ol2Str="SINK_WATER";
	                }
	            }
	            // nankinLock shows the padlocked plate. Otherwise the open or closed plate shows
	            // BINO first, then MEMO once BINO is gone, matching the order in which CheckAction
	            // gives them out.
	            if(sceneName=="PLATE_N"){
	                if(nankinLock){
	                    baseStr="PLATE_N_LOCKED";
	                }else if(sceneLook){
						if(GetItemStatus("BINO")==ORIGIN){
							baseStr="PLATE_N_OPEN_BINO";
						}else if(GetItemStatus("MEMO")==ORIGIN){
							baseStr="PLATE_N_OPEN_MEMO";
						}else{
							baseStr="PLATE_N_OPEN";
						}
					}else{
						if(GetItemStatus("BINO")==ORIGIN){
							baseStr="PLATE_N_BINO";
						}else if(GetItemStatus("MEMO")==ORIGIN){
							baseStr="PLATE_N_MEMO";
						}
					}
	            }
	            // Removed plates switch to their open image.
	            if(sceneName=="PLATE_E1" && !plateE1){
	                baseStr="PLATE_E1_OPEN";
	            }
	            if(sceneName=="PLATE_E2" && !plateE2){
	                baseStr="PLATE_E2_OPEN";
	            }
	            if(sceneName=="PLATE_W1" && !plateW1){
	                baseStr="PLATE_W1_OPEN";
	            }
	            if(sceneName=="PLATE_W2" && !plateW2){
	                baseStr="PLATE_W2_OPEN";
	            }
	            if(sceneName=="PLATE_S" && !plateS){
	                baseStr="PLATE_S_OPEN";
	            }
	            // The exit close-up shows its plate while plateExit is set.
	            if(sceneName=="PRISONEXIT" && plateExit){
	                baseStr="PRISONEXIT_PLATE";
	            }
	            // The camera shows in the dust box until it is taken.
	            if(sceneName=="PRISONDUSTBOX" && GetItemStatus("CAMERA")==ORIGIN){
	                baseStr="PRISONDUSTBOX_CAMERA";
	            }
	            // SetScene itself sets useBino here. With BINO selected the peephole shows the
	            // zoomed table, and after that a selected CAMERA shows it too; other selections
	            // show the next room. Each image has an _AFTER variant once plateExit is cleared.
	            if(sceneName=="PEEPHOLE" && sceneLook){
	                if(plateExit){
	                    if(hotItemName=="BINO"){
							useBino=true;
	                        baseStr="PRISONTABLE";
						}else if(hotItemName=="CAMERA" && useBino){
							baseStr="PRISONTABLE";
	                    }else{
	                        baseStr="NEXTROOM";
	                    }
	                }else{
	                    if(hotItemName=="BINO"){
							useBino=true;
	                        baseStr="PRISONTABLE_AFTER";
						}else if(hotItemName=="CAMERA" && useBino){
							baseStr="PRISONTABLE_AFTER";
	                    }else{
	                        baseStr="NEXTROOM_AFTER";
	                    }
	                }
	            }
	            // The open window shows NIPPER in the second stage or LUNCH in the first, until
	            // that item is taken.
	            if(sceneName=="DOORWINDOW" && doorWindowOpen){
					if(doorWindowGimmick2){
						if(GetItemStatus("NIPPER")==ORIGIN){
							baseStr="DOORWINDOW_NIPPER";
						}else{
							baseStr="DOORWINDOW_OPEN";
						}
					}else if(doorWindowGimmick){
						if(GetItemStatus("LUNCH")==ORIGIN){
							baseStr="DOORWINDOW_BREAD";
						}else{
							baseStr="DOORWINDOW_OPEN";
						}
					}
	            }

	            // Dial images for the plate padlock, one overlay per dial; for example, num3 = 2
	            // loads CloseUp/PLOCK3_2.
	            if(sceneName=="PLOCK"){
	                ol2Str="PLOCK1_"+num1;
	                ol3Str="PLOCK2_"+num2;
	                ol4Str="PLOCK3_"+num3;
	                ol5Str="PLOCK4_"+num4;
	                ol6Str="PLOCK5_"+num5;
	            }
	            // The next-room padlock reuses the NANKIN dial image names under CloseUp/.
	            if(sceneName=="NEXTLOCK"){
	                ol2Str="NANKIN1_"+num1;
	                ol3Str="NANKIN2_"+num2;
	                ol4Str="NANKIN3_"+num3;
	                ol5Str="NANKIN4_"+num4;
	                ol6Str="NANKIN5_"+num5;
	            }

	            // The padlock lies on the floor until NANKIN is taken.
	            if(sceneName=="PRISONFLOOR"){
					if(GetItemStatus("NANKIN")==ORIGIN){
						baseStr="PRISONFLOOR_NANKIN";
					}
	            }


	            // Four branch scenes share one image; CheckAction still tells them apart by
	            // sceneName.
	            if(sceneName=="BRANCH_E1"){
	                baseStr="BRANCH";
	            }
	            if(sceneName=="BRANCH_E2"){
	                baseStr="BRANCH";
	            }
	            if(sceneName=="BRANCH_W1"){
	                baseStr="BRANCH";
	            }
	            if(sceneName=="BRANCH_S"){
	                baseStr="BRANCH";
	            }

	            // plateS shows the plate from below; with the plate gone and the door unlocked,
	            // the open variant is used.
	            if(sceneName=="HOLE_S"){
	                if(plateS){
	                    baseStr="HOLE_S_PLATE";
	                }else if(!doorLock){
	                    baseStr="HOLE_S_OPEN";
	                }
	            }
	            // The views into other holes depend on which plates are gone. Both west plates
	            // removed gives HOLE_E1_W12 by the same override order as the walls, and overlay 5
	            // shows this hole's own plate while it is fixed.
	            if(sceneName=="HOLE_E1"){
	                if(!plateW1){
	                    baseStr="HOLE_E1_W1";
	                }
	                if(!plateW2){
	                    baseStr="HOLE_E1_W2";
	                }
	                if(!plateW1 && !plateW2){
	                    baseStr="HOLE_E1_W12";
	                }
	                if(plateE1){
	                    ol5Str="HOLE_E1_PLATE";
	                }
	            }
	            // Unlike HOLE_E1, each removed plate here adds its own overlay, so several can
	            // show at once.
	            if(sceneName=="HOLE_E2"){
	                if(!plateW1){
	                    ol2Str="HOLE_E2_W1";
	                }
	                if(!plateW2){
	                    ol3Str="HOLE_E2_W2";
	                }
	                if(!plateS){
	                    ol4Str="HOLE_E2_S";
	                }
	                if(plateE2){
	                    ol5Str="HOLE_E2_PLATE";
	                }
	            }
	            if(sceneName=="HOLE_W1"){
	                if(!plateE2){
	                    ol2Str="HOLE_W1_E2";
	                }
	                if(!plateS){
	                    ol3Str="HOLE_W1_S";
	                }
	                if(plateW1){
	                    ol5Str="HOLE_W1_PLATE";
	                }
	            }
	            if(sceneName=="HOLE_W2"){
	                if(!plateE1){
	                    ol2Str="HOLE_W2_E1";
	                }
	                if(!plateE2){
	                    ol3Str="HOLE_W2_E2";
	                }
	                if(plateW2){
	                    ol5Str="HOLE_W2_PLATE";
	                }
	            }

	            // Same prefix rule as the room view, with the CloseUp/ folder.
	            if(baseStr!="BLANK"){
	                baseStr="CloseUp/"+baseStr;
	            }
	            if(ol1Str!="BLANK"){
	                ol1Str="CloseUp/"+ol1Str;
	            }
	            if(ol2Str!="BLANK"){
	                ol2Str="CloseUp/"+ol2Str;
	            }
	            if(ol3Str!="BLANK"){
	                ol3Str="CloseUp/"+ol3Str;
	            }
	            if(ol4Str!="BLANK"){
	                ol4Str="CloseUp/"+ol4Str;
	            }
	            if(ol5Str!="BLANK"){
	                ol5Str="CloseUp/"+ol5Str;
	            }
	            if(ol6Str!="BLANK"){
	                ol6Str="CloseUp/"+ol6Str;
	            }
	            if(ol7Str!="BLANK"){
	                ol7Str="CloseUp/"+ol7Str;
	            }
	            if(ol8Str!="BLANK"){
	                ol8Str="CloseUp/"+ol8Str;
	            }
	            if(ol9Str!="BLANK"){
	                ol9Str="CloseUp/"+ol9Str;
	            }
			}
		}
		
		// entryFlag takes priority over fadeFlag. StartCoroutine runs FadeIn up to its first yield
		// immediately, so the flag is cleared before SetScene returns and later redraws do not
		// restart the fade. With neither flag set, the mask sprite is removed.
		if (entryFlag) {
            StartCoroutine (FadeIn (1.0f, 2.0f, false));
		} else if(fadeFlag) {
			StartCoroutine (FadeIn (0.1f, 1.0f, true));
		} else {
			fadingSprite.sprite=null;
		}
		
        Debug.Log ("OL1="+ol1Str);
        // Layers are loaded by index: base 0, overlays 1 to 9.
        if(baseStr != "BLANK"){
			SetSceneImage (baseStr, 0);
		}
		if(ol1Str != "BLANK"){
			SetSceneImage (ol1Str, 1);
		}
		if(ol2Str != "BLANK"){
			SetSceneImage (ol2Str, 2);
		}
		if(ol3Str != "BLANK"){
			SetSceneImage (ol3Str, 3);
		}
		if(ol4Str != "BLANK"){
			SetSceneImage (ol4Str, 4);
		}
		if(ol5Str != "BLANK"){
			SetSceneImage (ol5Str, 5);
		}
		if(ol6Str != "BLANK"){
			SetSceneImage (ol6Str, 6);
		}
		if(ol7Str != "BLANK"){
			SetSceneImage (ol7Str, 7);
		}
		if(ol8Str != "BLANK"){
			SetSceneImage (ol8Str, 8);
		}
		if(ol9Str != "BLANK"){
			SetSceneImage (ol9Str, 9);
		}

		// The pickup sound is played once, by the redraw that follows GotItemProcedure.
		if (gotItem) {
			getItemSound.Play ();
			gotItem = false;
		}
		
		// The tips button is visible only in japanMode, on every redraw.
		if (japanMode) {
			tipsButton.gameObject.SetActive (true);
		} else {
			tipsButton.gameObject.SetActive (false);
		}
		
		// Ambient loops by area. "1" keeps both loops playing at 0.1. F and H silence the waves
		// except at PRISONEXIT. Any other area plays waves at 0.3 (off at HOLE_S) and stops the
		// other loop. Play is skipped while a loop is already playing, so a redraw never restarts
		// it and a new volume applies only when a loop starts.
		if (directionName.Substring (0, 1) == "1") {
			if (!waveSound.isPlaying) {
				waveSound.volume=0.1f;
				waveSound.Play ();
			}
			if (!vacanceSound.isPlaying) {
				vacanceSound.volume=0.1f;
				vacanceSound.Play ();
			}
		} else if (directionName.Substring (0, 1) == "F" || directionName.Substring (0, 1) == "H") {
			if (sceneName == "PRISONEXIT") {
				if (!waveSound.isPlaying){
					waveSound.volume=0.1f;
					waveSound.Play ();
				}
			} else {
				waveSound.Stop ();
			}
		} else {
			if(sceneName=="HOLE_S") {
				waveSound.Stop ();
			}else if(!waveSound.isPlaying) {
				waveSound.volume=0.3f;
				waveSound.Play ();
			}
			vacanceSound.Stop ();
		}
		
		// ChangeDirectionButton sets nowMode after the item-mode branch has read it, so the item
		// background follows the area of the previous redraw.
		ChangeDirectionButton ();
		// The item bar is refreshed last, after any status change made by the caller.
		DisplayItems ();
        
        Resources.UnloadUnusedAssets(); //メモリ開放
    }
	
	/// <summary>
	/// Handles one tap. It branches on item mode, then on room view versus close-up. Branches that
	/// return skip the final SetScene, usually because a coroutine or SetItemStatus redraws
	/// instead.
	/// </summary>
	public void CheckAction() {
		if (itemMode) {
			// Each tap on the main area steps nowPhoto 0, 1, 2, 0; while the older slot photoImg10
			// is still "BLANK" it goes 0, 1, 0.
			if(currentItemName=="CAMERA"){
				if(CheckTouchPos(allPos)){
					nowPhoto++;
					if(nowPhoto==2 && photoImg10=="BLANK"){
						nowPhoto=0;
					}else if(nowPhoto>=3){
						nowPhoto=0;
					}
				}

			}
			// The first tap zooms the padlock. After that each dial region advances its dial
			// through 1 to 5, wrapping to 1, and every change checks for num1..num5 = 5, 1, 3, 4,
			// 2, which starts NankinAnime2.
			if(currentItemName=="NANKIN"){
				if(itemLook){
					if(CheckTouchPos(num1Pos)){
						clickSound.Play ();
						num1++;
						if(num1>=6){
							num1=1;
						}
						SetScene ();
						if(num1==5 && num2==1 && num3==3 && num4==4 && num5==2){
							StartCoroutine(NankinAnime2());
						}
						return;
					}
					if(CheckTouchPos(num2Pos)){
						clickSound.Play ();
						num2++;
						if(num2>=6){
							num2=1;
						}
						SetScene ();
                        if (num1 == 5 && num2 == 1 && num3 == 3 && num4 == 4 && num5 == 2) {
                            StartCoroutine(NankinAnime2());
                        }
                        return;
					}
					if(CheckTouchPos(num3Pos)){
						clickSound.Play ();
						num3++;
						if(num3>=6){
							num3=1;
						}
						SetScene ();
                        if (num1 == 5 && num2 == 1 && num3 == 3 && num4 == 4 && num5 == 2) {
                            StartCoroutine(NankinAnime2());
                        }
                        return;
					}
					if(CheckTouchPos(num4Pos)){
						clickSound.Play ();
						num4++;
						if(num4>=6){
							num4=1;
						}
						SetScene ();
                        if (num1 == 5 && num2 == 1 && num3 == 3 && num4 == 4 && num5 == 2) {
                            StartCoroutine(NankinAnime2());
                        }
                        return;
					}
					if(CheckTouchPos(num5Pos)){
						clickSound.Play ();
						num5++;
						if(num5>=6){
							num5=1;
						}
						SetScene ();
                        if (num1 == 5 && num2 == 1 && num3 == 3 && num4 == 4 && num5 == 2) {
                            StartCoroutine(NankinAnime2());
                        }
                        return;
					}
				}else{
					if(CheckTouchPos(allPos)){
						itemLook=true;
					}
				}
			}
			// Opening LUNCH gives CUP and DISH, disposes LUNCH and gives BREAD, which becomes the
			// examined item; each SetItemStatus call redraws and saves along the way.
			if(currentItemName=="LUNCH" && CheckTouchPos(allPos)){
				SetItemStatus("CUP", OWNED, true);
				SetItemStatus("DISH", OWNED, true);
				SetItemStatus("LUNCH", DISPOSED, true);
				GotItemProcedure ("BREAD", true);
				return;
			}
			// The first tap zooms the bread; a second tap disposes it and gives DRIVER.
			if(currentItemName=="BREAD" && CheckTouchPos(allPos)){
				if(itemLook){
					SetItemStatus("BREAD", DISPOSED, true);
					GotItemProcedure("DRIVER", true);
					return;
				}else{
					itemLook=true;
				}
			}
			// Tapping DISH toggles its zoomed picture.
			if(currentItemName=="DISH" && CheckTouchPos(allPos)){
				if(itemLook){
					itemLook=false;
				}else{
					itemLook=true;
				}
			}
			// Combining works both ways: examining CHAIN with NANKINPLUG selected, or the reverse,
			// disposes both and gives CHAINPLUG.
			if(currentItemName=="CHAIN" && CheckTouchPos(allPos) && hotItemName=="NANKINPLUG"){
				SetItemStatus("CHAIN", DISPOSED, true);
				SetItemStatus("NANKINPLUG", DISPOSED, true);
				GotItemProcedure("CHAINPLUG", true);
				return;
			}
			if(currentItemName=="NANKINPLUG" && CheckTouchPos(allPos) && hotItemName=="CHAIN"){
				SetItemStatus("CHAIN", DISPOSED, true);
				SetItemStatus("NANKINPLUG", DISPOSED, true);
				GotItemProcedure("CHAINPLUG", true);
				return;
			}
		} else {
			// With CAMERA selected, a tap on the shot region takes a photo of the current view
			// instead of touching the scene.
			if(hotItemName=="CAMERA"){
				if(CheckTouchPos(cameraShotPos)){
					StartCoroutine (CameraFlashAnime());
					return;
				}
			}

			if(sceneName=="BLANK"){

				// The door region on 1W ends the chapter.
				if(directionName=="1W"){
					if(CheckTouchPos(doorBRPos)){
						StartCoroutine (EndAnime());
						return;
					}
				}


				// The first matching region wins, and most targets open only while their item is
				// still ORIGIN, so regions for collected items fall through to the door. A locked
				// door opens with REDKEY selected; otherwise, while the window is closed, it
				// flashes its locked image for 0.3 s. An unlocked door fades to HN.
				if(directionName=="FN"){
					if(CheckTouchPos(floorPos) && !nankinLock && GetItemStatus("NANKIN")==ORIGIN){
						sceneName="PRISONFLOOR";
					}else if(CheckTouchPos(plateNPos) && GetItemStatus("MEMO")==ORIGIN){
						sceneName="PLATE_N";
					}else if(CheckTouchPos(dustBoxPos) && GetItemStatus("CAMERA")==ORIGIN){
						sceneName="PRISONDUSTBOX";
					}else if(CheckTouchPos(peepHolePos) && doorLock){
						sceneName="PEEPHOLE";
					}else if(CheckTouchPos(doorWindowPos) && GetItemStatus("NIPPER")==ORIGIN){
						sceneName="DOORWINDOW";
					}else if(CheckTouchPos(doorPos)){
						if(doorLock){
							if(hotItemName=="REDKEY"){
								StartCoroutine (DoorOpenAnime());
								return;
							}else if(!doorWindowOpen){
								StartCoroutine(MomentAnime("Room/FN_DOORLOCKED",0.3f));
								doorLockSound.Play();
								return;
							}
						}else{
							fadeFlag=true;
							directionName="HN";
						}
					}
				}else if(directionName=="FE"){
					if(CheckTouchPos(plateE1Pos) && plateExit){
						sceneName="PLATE_E1";
					}else if(CheckTouchPos(plateE2Pos) && plateExit){
						sceneName="PLATE_E2";
					}else if(CheckTouchPos(dustBoxEPos) && GetItemStatus("CAMERA")==ORIGIN){
						sceneName="PRISONDUSTBOX";
					}
				}else if(directionName=="FW"){
					if(CheckTouchPos(plateW1Pos) && plateExit){
						sceneName="PLATE_W1";
					}else if(CheckTouchPos(plateW2Pos) && plateExit){
						sceneName="PLATE_W2";
					}
				}else if(directionName=="FS"){
					if(CheckTouchPos(plateSPos)){
						sceneName="PLATE_S";
					}else if(CheckTouchPos(bedPos) && !waterGimmick){
						if(!lookBed){
							lookBed=true;
							SaveData();
						}
						sceneName="PRISONBED";
					}
				}

				if(directionName=="GN"){
					if(CheckTouchPos(showerBasePos) && GetItemStatus("REDKEY")==ORIGIN){
						sceneName="SHOWERBASE";
					}else if(CheckTouchPos(toiletNPos) && GetItemStatus("CHAIN")==ORIGIN){
						sceneName="TOILET";
					}else if(CheckTouchPos(windowNPos)){
						sceneName="BATHROOMWINDOW";
					}
	            }else if(directionName=="GE"){
					// The drain drops into HOLE_S with a fade, saving first.
					if(CheckTouchPos(drainPos)){
						fadeFlag=true;
						sceneName="HOLE_S";
						SaveData();
					}else if(CheckTouchPos(dishMachinePos) && GetItemStatus("PURPLEKEY")==ORIGIN){
						// Entering the dish machine restarts its tap counter.
						gimmickTrigger=0;
						sceneName="DISHMACHINE";
					}
	            }else if(directionName=="GW"){
					if(CheckTouchPos(toiletWPos) && GetItemStatus("CHAIN")==ORIGIN){
						sceneName="TOILET";
					}else if(CheckTouchPos(sinkPos) && GetItemStatus("CUPWATER")==ORIGIN){
						sceneName="SINK";
					}else if(CheckTouchPos(windowWPos)){
						sceneName="BATHROOMWINDOW";
					}
	            }else if(directionName=="GS"){
					// The bathroom door opens a close-up while locked; once unlocked it fades
					// straight to 1E.
					if(CheckTouchPos(goDoorPos)){
						if(bathroomDoorLock){
							sceneName="BATHROOMDOOR";
						}else{
							fadeFlag=true;
							directionName="1E";
						}
					}
	            }

				if(directionName=="HN"){

	            }else if(directionName=="HE"){
					if(CheckTouchPos(nextLockPos) && GetItemStatus("HAMMER")==ORIGIN){
	                    sceneName="NEXTPLATE";
					}
	            }else if(directionName=="HW"){
					// HW's door always shows the locked image.
					if(CheckTouchPos(doorPos)){
						StartCoroutine(MomentAnime("Room/HW_LOCKED",0.3f));
						doorLockSound.Play();
						return;
					}
	            }else if(directionName=="HS"){
					// HS's door fades back to FS.
					if(CheckTouchPos(doorPos)){
						fadeFlag=true;
						directionName="FS";
					}
	            }
			}else{
				// Locked machine: with DISH placed and HAMMER used, each tap adds one and the
				// fourth starts DishMachineAnime. With DISH placed but the hammer unused,
				// selecting HAMMER breaks the dish and resets the count, and other taps cycle it 0
				// to 7. Without the dish, selecting DISH places it. Once unlocked, a tap takes
				// PURPLEKEY.
				if(sceneName=="DISHMACHINE"){
					if(CheckTouchPos(dishOpenPos)){
						if(dishMachineLock){
							if(GetItemStatus("DISH")==DISPOSED){
								if(GetItemStatus("HAMMER")==DISPOSED){
									gimmickTrigger++;
									clickSound.Play();
									SetScene();
									if(gimmickTrigger>=4){
										StartCoroutine (DishMachineAnime());
									}
								}else{
									if(hotItemName=="HAMMER"){
										SetItemStatus("HAMMER", DISPOSED, true);
										gimmickTrigger=0;
										crackSound.Play();
										SetScene();
										SaveData();
									}else{
										gimmickTrigger++;
										if(gimmickTrigger>=8){
											gimmickTrigger=0;
										}
										clickSound.Play();
										SetScene();
									}
								}
								return;
							}else if(hotItemName=="DISH"){
								dropSound.Play();
								SetItemStatus("DISH", DISPOSED, true);
								SetScene();
								SaveData();
								return;
							}
						}else if(GetItemStatus("PURPLEKEY")==ORIGIN){
							GotItemProcedure("PURPLEKEY", true);
						}
					}
				}
				// After the flush, the lever cuts the chain when NIPPER is selected. Otherwise it
				// flashes the lever image and, if water was poured but no flush has happened yet,
				// starts ToiletAnime. The bowl takes CUPWATER before the flush; after it, the bowl
				// opens TOILETUP and pushes this close-up onto the stack.
				if(sceneName=="TOILET"){
					if(CheckTouchPos(flashPos)){
						if(toiletFlash && hotItemName=="NIPPER"){
							StartCoroutine(ChainAnime());
						}else{
							moveSound.Play();
							StartCoroutine(MomentAnime("CloseUp/TOILET_FLASH",0.3f));
							if(!toiletFlash && GetItemStatus("CUPWATER")==DISPOSED){
								StartCoroutine(ToiletAnime());
							}
						}						
						return;
					}
					if(CheckTouchPos(toiletUpPos)){
						if(toiletFlash){
							StockScene();
							sceneName="TOILETUP";
						}else{
							if(hotItemName=="CUPWATER"){
								waterSound.Play();
								SetItemStatus("CUPWATER", DISPOSED, true);
								SaveData();
								SetScene();
								return;
							}
						}
					}
				}


				// Locked door: PURPLEKEY starts BathDoorOpenAnime, and anything else flashes the
				// locked image. Unlocked: fade to 1E and leave the close-up.
				if(sceneName=="BATHROOMDOOR"){
					if(CheckTouchPos(bathroomDoorPos)){
						if(bathroomDoorLock){
							if(hotItemName=="PURPLEKEY"){
								StartCoroutine (BathDoorOpenAnime());
							}else{
								doorLockSound.Play();
								StartCoroutine (MomentAnime("CloseUp/BATHROOMDOOR_LOCKED",0.3f));
								return;
							}
						}else{
							fadeFlag=true;
							directionName="1E";
							sceneName="BLANK";
						}
					}
				}



				// sceneLook means water is running, and a CUP held under it becomes CUPWATER.
				if(sceneName=="SINK"){
					if(sceneLook){
						if(CheckTouchPos(waterPos)){
							if(hotItemName=="CUP"){
								SetItemStatus("CUP", DISPOSED, true);
								GotItemProcedure("CUPWATER", true);
							}
						}
					}
					// Once waterGimmick is set, either bulb simply toggles the water.
					if(waterGimmick){
						if(CheckTouchPos(bulbRPos)){
							screwSound.Play();
							StartCoroutine (MomentAnime("CloseUp/SINK_R",0.3f));
							if(sceneLook){
								sceneLook=false;
							}else{
								sceneLook=true;
							}
							return;
						}
						if(CheckTouchPos(bulbLPos)){
							screwSound.Play();
							StartCoroutine (MomentAnime("CloseUp/SINK_L",0.3f));
							if(sceneLook){
								sceneLook=false;
							}else{
								sceneLook=true;
							}
							return;
						}
					}else{
						// Before that, the bulbs form the sequence R, L, L, R, R, L, L, R tracked
						// in gimmickTrigger. R sets 1, L 2, L 3, R 4, R 5, L 6, L 7, and the last
						// R starts WaterAnime if lookBed is set. A wrong R restarts at 1 and a
						// wrong L resets to 0.
						if(CheckTouchPos(bulbRPos)){
							screwSound.Play();
							StartCoroutine (MomentAnime("CloseUp/SINK_R",0.3f));
							if(gimmickTrigger==3){
								gimmickTrigger=4;
							}else if(gimmickTrigger==4){
								gimmickTrigger=5;
							}else if(gimmickTrigger==7 && lookBed){
								gimmickTrigger=0;
								StartCoroutine (WaterAnime());
							}else{
								gimmickTrigger=1;
							}
							return;
						}
						if(CheckTouchPos(bulbLPos)){
							screwSound.Play();
							StartCoroutine (MomentAnime("CloseUp/SINK_L",0.3f));
							if(gimmickTrigger==1){
								gimmickTrigger=2;
							}else if(gimmickTrigger==2){
								gimmickTrigger=3;
							}else if(gimmickTrigger==5){
								gimmickTrigger=6;
							}else if(gimmickTrigger==6){
								gimmickTrigger=7;
							}else{
								gimmickTrigger=0;
							}
							return;
						}
					}
				}

				// Closed cover: a tap opens it. Open cover: CHAINPLUG on the drain gives REDKEY,
				// and the close region shuts the cover again.
				if(sceneName=="SHOWERBASE"){
					if(sceneLook){
						if(CheckTouchPos(showerDrainPos)){
							if(hotItemName=="CHAINPLUG"){
								SetItemStatus("CHAINPLUG", DISPOSED, true);
								GotItemProcedure("REDKEY", true);
								return;
							}
						}
						if(CheckTouchPos(showerDrainClosePos)){
							sceneLook=false;
							metallicSound.Play();
							SetScene();
							return;
						}
					}else{
						if(CheckTouchPos(showerDrainPos)){
							sceneLook=true;
							metallicSound.Play();
							SetScene();
							return;
						}
					}
				}

				// The floor gives NANKIN once.
				if(sceneName=="PRISONFLOOR"){
					if(CheckTouchPos(allPos)){
						if(GetItemStatus("NANKIN")==ORIGIN){
							GotItemProcedure("NANKIN", true);
							return;
						}
					}
				}
				// The room region starts looking through the peephole, and any main-area tap
				// stops; while looking, the back button is hidden.
				if(sceneName=="PEEPHOLE"){
					if(sceneLook){
						if(CheckTouchPos(allPos)){
							sceneLook=false;
						}
					}else{
						if(CheckTouchPos(lookRoomPos)){
							sceneLook=true;
						}
					}
				}
				// Open window: one tap takes the item of the current stage and closes the window.
				// Closed window: taps on the four quadrants drive gimmickTrigger.
				if(sceneName=="DOORWINDOW"){
					if(doorWindowOpen){
						if(doorWindowGimmick2){
							if(CheckTouchPos(allPos)){
								if(GetItemStatus("NIPPER")==ORIGIN){
									doorWindowOpen=false;
									GotItemProcedure("NIPPER", true);
									return;
								}
							}
						}else if(doorWindowGimmick){
							if(CheckTouchPos(allPos)){
								if(GetItemStatus("LUNCH")==ORIGIN){
									doorWindowOpen=false;
									GotItemProcedure("LUNCH", true);
									return;
								}
							}
						}
					}else{
						// First stage (doorWindowGimmick false): quadrants 3, 4, 3, 2 step the
						// counter to 4, and a final 1 starts DoorWindowAnime once BINO has left
						// ORIGIN. Second stage: 4, 2, 1 or 4, 3, 2, 1, 1 reach 7, and a final 3
						// starts the animation once toiletFlash is set.
						if(CheckTouchPos(doorWindow1Pos)){
							Debug.Log("1");
							StartCoroutine (MomentAnime("CloseUp/DOORWINDOW_ON",0.3f));
							moveSound.Play ();
							if(doorWindowGimmick){
								if(gimmickTrigger==2){
									gimmickTrigger=3;
								}else if(gimmickTrigger==5){
									gimmickTrigger=6;
								}else if(gimmickTrigger==6){
									gimmickTrigger=7;
								}else{
									gimmickTrigger=0;
								}
							}else{
								if(gimmickTrigger==4&& GetItemStatus("BINO")!=ORIGIN){
									gimmickTrigger=0;
									StartCoroutine (DoorWindowAnime());
								}else{
									gimmickTrigger=0;
								}
							}
							return;
						}
						if(CheckTouchPos(doorWindow4Pos)){
							Debug.Log("2");
							StartCoroutine (MomentAnime("CloseUp/DOORWINDOW_ON",0.3f));
							moveSound.Play ();
							if(doorWindowGimmick){
								if(gimmickTrigger==2){
									gimmickTrigger=3;
								}else{
									gimmickTrigger=1;
								}
							}else{
								if(gimmickTrigger==1){
									gimmickTrigger=2;
								}else{
									gimmickTrigger=0;
								}
							}
							return;
						}
						if(CheckTouchPos(doorWindow2Pos)){
							Debug.Log("3");
							StartCoroutine (MomentAnime("CloseUp/DOORWINDOW_ON",0.3f));
							moveSound.Play ();
							if(doorWindowGimmick){
								if(gimmickTrigger==1){
									gimmickTrigger=2;
								}else if(gimmickTrigger==4){
									gimmickTrigger=5;
								}else{
									gimmickTrigger=0;
								}
							}else{
								if(gimmickTrigger==3){
									gimmickTrigger=4;
								}else{
									gimmickTrigger=0;
								}
							}
							return;
						}
						if(CheckTouchPos(doorWindow3Pos)){
							Debug.Log("4");
							StartCoroutine (MomentAnime("CloseUp/DOORWINDOW_ON",0.3f));
							moveSound.Play ();
							if(doorWindowGimmick){
								if(gimmickTrigger==3){
									gimmickTrigger=4;
								}else if(gimmickTrigger==7 && toiletFlash){
									gimmickTrigger=0;
									StartCoroutine (DoorWindowAnime());
								}else{
									gimmickTrigger=0;
								}
							}else{
								if(gimmickTrigger==2){
									gimmickTrigger=3;
								}else{
									gimmickTrigger=1;
								}
							}
							return;
						}
					}
				}

				// The dust box gives CAMERA once.
				if(sceneName=="PRISONDUSTBOX"){
					if(CheckTouchPos(allPos)){
						if(GetItemStatus("CAMERA")==ORIGIN){
							GotItemProcedure("CAMERA", true);
							return;
                        }
					}
				}
				// Padlocked plate: the padlock region opens the dial close-up PLOCK. Unlocked
				// plate: a tap opens it; later taps give BINO, then MEMO if the memo region was
				// hit, and otherwise close the plate.
				if(sceneName=="PLATE_N"){
					if(nankinLock){
                        if(CheckTouchPos(nankinPos)){
                            keyChainSound.Play();
							sceneName="PLOCK";
							SetScene();
							return;
                        }
					}else{
						if(sceneLook){
							if(CheckTouchPos(plateOpenPos)){
								if(GetItemStatus("BINO")==ORIGIN){
									GotItemProcedure("BINO", true);
									return;
								}else{
									if(CheckTouchPos(memoPos) && GetItemStatus("MEMO")==ORIGIN){
										GotItemProcedure("MEMO", true);
										return;
			                        }
									sceneLook=false;
									shelfOpenSound.Play();
									SetScene();
									return;
								}

							}
						}else{
							if(CheckTouchPos(plateOpenPos)){
								sceneLook=true;
								shelfOpenSound.Play();
								SetScene();
								return;
							}
						}
					}
				}
				// Same pattern for the next-room plate: its padlock opens NEXTLOCK, and once
				// unlocked the open plate gives HAMMER.
				if(sceneName=="NEXTPLATE"){
					if(nextLock){
                        if(CheckTouchPos(nankinPos)){
                            keyChainSound.Play();
                            sceneName="NEXTLOCK";
                            SetScene();
                            return;
                        }
					}else{
						if(sceneLook){
							if(CheckTouchPos(plateOpenPos)){
								if(GetItemStatus("HAMMER")==ORIGIN){
									GotItemProcedure("HAMMER", true);
									return;
								}else{
									sceneLook=false;
									shelfOpenSound.Play();
									SetScene();
									return;
								}
							}
						}else{
							if(CheckTouchPos(plateOpenPos)){
								sceneLook=true;
								shelfOpenSound.Play();
								SetScene();
								return;
							}
						}
					}
				}
				// Leaving a hole sets a room direction, but only once that hole's plate is
				// removed, and clears the back stack.
				if(sceneName=="HOLE_S"){
					if(CheckTouchPos(holeOutPos)){
						if(!plateS){
							directionName="FN";
							sceneName="BLANK";
							ClearStockScene ();
						}
					}
				}
				if(sceneName=="HOLE_E1"){
					if(CheckTouchPos(holeOutPos)){
						if(!plateE1){
							directionName="FW";
							sceneName="BLANK";
							ClearStockScene ();
						}
					}
				}
				if(sceneName=="HOLE_E2"){
					if(CheckTouchPos(holeOutPos)){
						if(!plateE2){
							directionName="FW";
							sceneName="BLANK";
							ClearStockScene ();
						}
					}
				}
				if(sceneName=="HOLE_W1"){
					if(CheckTouchPos(holeOutPos)){
						if(!plateW1){
							directionName="FE";
							sceneName="BLANK";
							ClearStockScene ();
						}
					}
				}
				if(sceneName=="HOLE_W2"){
					if(CheckTouchPos(holeOutPos)){
						if(!plateW2){
							directionName="FE";
							sceneName="BLANK";
							ClearStockScene ();
						}
					}
				}
				// The exit plate comes off with DRIVER selected; once it is gone the exit fades to
				// GW, saving first.
				if(sceneName=="PRISONEXIT"){
					if(CheckTouchPos(plateExitPos)){
						if(plateExit){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PrisonExitAnime());
								return;
							}
						}else{
							fadeFlag=true;
							directionName="GW";
							sceneName="BLANK";
							SaveData();
							ClearStockScene();
						}
					}
				}
				// Each branch half pushes the current close-up and opens a hole, so the back
				// button returns to the branch.
				if(sceneName=="BRANCH_S"){
					if(CheckTouchPos(branchLeftPos)){
						StockScene();
						sceneName="HOLE_W1";
					}else if(CheckTouchPos(branchRightPos)){
						StockScene();
						sceneName="PRISONEXIT";
					}
				}
				if(sceneName=="BRANCH_E1"){
					if(CheckTouchPos(branchLeftPos)){
						StockScene();
						sceneName="HOLE_W2";
					}else if(CheckTouchPos(branchRightPos)){
						StockScene();
						sceneName="HOLE_E2";
					}
				}
				if(sceneName=="BRANCH_E2"){
					if(CheckTouchPos(branchLeftPos)){
						StockScene();
						sceneName="HOLE_E1";
					}else if(CheckTouchPos(branchRightPos)){
						StockScene();
						sceneName="HOLE_W1";
					}
				}
				if(sceneName=="BRANCH_W1"){
					if(CheckTouchPos(branchLeftPos)){
						StockScene();
						sceneName="HOLE_E2";
					}else if(CheckTouchPos(branchRightPos)){
						StockScene();
						sceneName="HOLE_S";
					}
				}
				// BRANCH_W2 reacts only to its right half.
				if(sceneName=="BRANCH_W2"){
					if(CheckTouchPos(branchRightPos)){
						StockScene();
						sceneName="HOLE_E1";
					}
				}
				// A fixed plate comes off with DRIVER (PlateAnime). Once it is gone, the hole
				// leads to BRANCH_S while plateExit is still set, and straight to PRISONEXIT after
				// that.
				if(sceneName=="PLATE_S"){
					if(CheckTouchPos(plateOpenPos)){
						if(plateS){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PlateAnime());
								return;
							}
						}else if(plateExit){
							sceneName="BRANCH_S";
						}else{
							sceneName="PRISONEXIT";
						}
					}
				}
				// The other plates follow the same rule, each leading to its own branch.
				if(sceneName=="PLATE_E1"){
					if(CheckTouchPos(plateOpenPos)){
						if(plateE1){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PlateAnime());
								return;
							}
						}else{
							sceneName="BRANCH_E1";
						}
					}
				}
				if(sceneName=="PLATE_E2"){
					if(CheckTouchPos(plateOpenPos)){
						if(plateE2){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PlateAnime());
								return;
							}
						}else{
							sceneName="BRANCH_E2";
						}
					}
				}
				if(sceneName=="PLATE_W1"){
					if(CheckTouchPos(plateOpenPos)){
						if(plateW1){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PlateAnime());
								return;
							}
						}else{
							sceneName="BRANCH_W1";
						}
					}
				}
				if(sceneName=="PLATE_W2"){
					if(CheckTouchPos(plateOpenPos)){
						if(plateW2){
							if(hotItemName=="DRIVER"){
								StartCoroutine (PlateAnime());
								return;
							}
						}else{
							sceneName="BRANCH_W2";
						}
					}
				}

				// Plate padlock dials run 1 to 4, wrapping at 5 unlike the 1 to 5 dials elsewhere;
				// 4, 2, 2, 1, 3 starts NankinAnime.
				if(sceneName=="PLOCK"){
					if(nankinLock){
						if(CheckTouchPos(num1Pos)){
							clickSound.Play ();
							num1++;
							if(num1>=5){
								num1=1;
							}
							SetScene();
							if(num1==4 && num2==2 && num3==2 && num4==1 && num5==3 && nankinLock){
								StartCoroutine (NankinAnime());
							}
							return;
						}
						if(CheckTouchPos(num2Pos)){
							clickSound.Play ();
							num2++;
							if(num2>=5){
								num2=1;
							}
							SetScene();
							if(num1==4 && num2==2 && num3==2 && num4==1 && num5==3 && nankinLock){
								StartCoroutine (NankinAnime());
							}
							return;
						}
						if(CheckTouchPos(num3Pos)){
							clickSound.Play ();
							num3++;
							if(num3>=5){
								num3=1;
							}
							SetScene();
							if(num1==4 && num2==2 && num3==2 && num4==1 && num5==3 && nankinLock){
								StartCoroutine (NankinAnime());
							}
							return;
						}
						if(CheckTouchPos(num4Pos)){
							clickSound.Play ();
							num4++;
							if(num4>=5){
								num4=1;
							}
							SetScene();
							if(num1==4 && num2==2 && num3==2 && num4==1 && num5==3 && nankinLock){
								StartCoroutine (NankinAnime());
							}
							return;
						}
						if(CheckTouchPos(num5Pos)){
							clickSound.Play ();
							num5++;
							if(num5>=5){
								num5=1;
							}
							SetScene();
							if(num1==4 && num2==2 && num3==2 && num4==1 && num5==3 && nankinLock){
								StartCoroutine (NankinAnime());
							}
							return;
						}
					}
				}
				// Next-room padlock dials run 1 to 5; 2, 4, 3, 5, 1 starts NextLockAnime.
				if(sceneName=="NEXTLOCK"){
                    if (nextLock)
                    {
                        if (CheckTouchPos(num1Pos))
                        {
                            clickSound.Play();
                            num1++;
                            if (num1 >= 6)
                            {
                                num1 = 1;
                            }
                            SetScene();
                            if (num1 == 2 && num2 == 4 && num3 == 3 && num4 == 5 && num5 == 1 && nextLock)
                            {
                                StartCoroutine(NextLockAnime());
                            }
                            return;
                        }
                        if (CheckTouchPos(num2Pos))
                        {
                            clickSound.Play();
                            num2++;
                            if (num2 >= 6)
                            {
                                num2 = 1;
                            }
                            SetScene();
                            if (num1 == 2 && num2 == 4 && num3 == 3 && num4 == 5 && num5 == 1 && nextLock)
                            {
                                StartCoroutine(NextLockAnime());
                            }
                            return;
                        }
                        if (CheckTouchPos(num3Pos))
                        {
                            clickSound.Play();
                            num3++;
                            if (num3 >= 6)
                            {
                                num3 = 1;
                            }
                            SetScene();
                            if (num1 == 2 && num2 == 4 && num3 == 3 && num4 == 5 && num5 == 1 && nextLock)
                            {
                                StartCoroutine(NextLockAnime());
                            }
                            return;
                        }
                        if (CheckTouchPos(num4Pos))
                        {
                            clickSound.Play();
                            num4++;
                            if (num4 >= 6)
                            {
                                num4 = 1;
                            }
                            SetScene();
                            if (num1 == 2 && num2 == 4 && num3 == 3 && num4 == 5 && num5 == 1 && nextLock)
                            {
                                StartCoroutine(NextLockAnime());
                            }
                            return;
                        }
                        if (CheckTouchPos(num5Pos))
                        {
                            clickSound.Play();
                            num5++;
                            if (num5 >= 6)
                            {
                                num5 = 1;
                            }
                            SetScene();
                            if (num1 == 2 && num2 == 4 && num3 == 3 && num4 == 5 && num5 == 1 && nextLock)
                            {
                                StartCoroutine(NextLockAnime());
                            }
                            return;
                        }
                    }
                }
			}
		}
		
		// Any tap in the main area plays the search sound, then the view is redrawn to show the
		// changes made above.
		if (CheckTouchPos (allPos)) {
			searchSound.Play ();
		}
		SetScene ();
	}
	//カメラ撮影フラッシュ
	private IEnumerator CameraFlashAnime() {
		// White flash fading out over 0.5 s with input blocked. fadingAlpha = time / fadetime, for
		// example 0.5 after 0.25 s, and the loop ends once it falls below 0.
		disabledUI = true;

		cameraSound.Play ();
		
		time = fadetime = 0.5f;
		fadingAlpha = 1f;
		
		fadingSprite.sprite=Resources.Load<Sprite> ("ETC/WHITE");
		fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		
		while (fadingAlpha >= 0) {
			time -= Time.deltaTime;
			
			yield return new WaitForSeconds (Time.deltaTime);
			
			fadingAlpha = time / fadetime;
			fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		}
		
		disabledUI = false;
		
		// The newest photo moves to the older slots before it is overwritten. Only the base and
		// overlays 1 to 8 are stored; SetScene adds the frame on overlay 9 when a photo is shown.
		photoImg10 = photoImg0;
		photoImg11 = photoImg1;
		photoImg12 = photoImg2;
		photoImg13 = photoImg3;
		photoImg14 = photoImg4;
		photoImg15 = photoImg5;
		photoImg16 = photoImg6;
		photoImg17 = photoImg7;
		photoImg18 = photoImg8;
		photoImg0=baseStr;
		photoImg1=ol1Str;
		photoImg2=ol2Str;
		photoImg3=ol3Str;
		photoImg4=ol4Str;
		photoImg5=ol5Str;
		photoImg6=ol6Str;
		photoImg7=ol7Str;
		photoImg8=ol8Str;
		
		ClearSelectedItemBox ();
		SavePhotoData ();
		SetScene ();
	}
	//ベッドを下げる
	private IEnumerator WaterAnime() {
		// After 1 s, sets waterGimmick and turns the water on through sceneLook, then saves and
		// redraws.
		disabledUI = true;
		yield return new WaitForSeconds (1f);
		disabledUI = false;
		waterSound.Play ();
		waterGimmick=true;
		sceneLook=true;
		SaveData ();
		SetScene ();
	}
	//鍵が開く
	private IEnumerator DoorOpenAnime() {
		// Unlock sound after 0.5 s and a second sound 0.7 s later; then the door opens and REDKEY
		// and BINO are both disposed.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
        unlockSound.Play ();
		yield return new WaitForSeconds (0.7f);
		disabledUI = false;
        unlock2Sound.Play ();
        doorLock=false;
		SetItemStatus("REDKEY", DISPOSED, true);
		SetItemStatus("BINO", DISPOSED, true);
        SaveData ();
		SetScene ();
	}
	//鍵が開く
	private IEnumerator BathDoorOpenAnime() {
		// Same timing for the bathroom door, disposing PURPLEKEY.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
		unlockSound.Play ();
		yield return new WaitForSeconds (0.7f);
		disabledUI = false;
		unlock2Sound.Play ();
		bathroomDoorLock=false;
		SetItemStatus("PURPLEKEY", DISPOSED, true);
		SaveData ();
		SetScene ();
	}
	//アミアミが外れる
	private IEnumerator PlateAnime()  {
		// Which plate comes off depends on sceneName when the 1 s wait ends.
		disabledUI=true;
		screwSound.Play ();
		yield return new WaitForSeconds (1.0f);
		
		disabledUI=false;
		metallicSound.Play ();
		if(sceneName=="PLATE_S"){
			plateS=false;
		}else if(sceneName=="PLATE_E1"){
			plateE1=false;
		}else if(sceneName=="PLATE_E2"){
			plateE2=false;
		}else if(sceneName=="PLATE_W1"){
			plateW1=false;
		}else if(sceneName=="PLATE_W2"){
			plateW2=false;
		}
		SaveData ();
		SetScene ();
	}
	/// <summary>
	/// Flushes after 1.5 s in total and sets toiletFlash, which enables the chain cut, TOILETUP and
	/// the last step of the second window stage.
	/// </summary>
	private IEnumerator ToiletAnime() {
		disabledUI=true;

		yield return new WaitForSeconds (0.5f);
		
		toiletFlashSound.Play ();
		
		yield return new WaitForSeconds (1.0f);
		
		disabledUI=false;
		
		toiletFlash=true;
		
		SaveData ();
		SetScene ();

	}
	//鉄線切る
	private IEnumerator ChainAnime() {
		// After 1 s, disposes NIPPER and gives CHAIN; GotItemProcedure ends in SetItemStatus,
		// which redraws and saves.
		disabledUI=true;
		wirecutSound.Play ();
		yield return new WaitForSeconds (1.0f);
		disabledUI=false;
		SetItemStatus("NIPPER", DISPOSED, true);
		GotItemProcedure("CHAIN", true);			

		
	}
	//アミアミが外れる
	private IEnumerator PrisonExitAnime()  {
		// Removes the exit plate after 1 s and disposes DRIVER.
		disabledUI=true;
		screwSound.Play ();
		yield return new WaitForSeconds (1.0f);
		
		disabledUI=false;
		metallicSound.Play ();
		plateExit=false;
		SetItemStatus("DRIVER", DISPOSED, true);
		SaveData ();
		SetScene ();
	}
	//南京錠が開く
	private IEnumerator NankinAnime() {
		// Opens the plate padlock, returns to PLATE_N with an empty back stack and resets the
		// dials.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
        unlockSound.Play ();
		yield return new WaitForSeconds (0.5f);
		disabledUI = false;
        keyChainSound.Play ();
        nankinLock=false;
		ClearStockScene();
		sceneName="PLATE_N";
		num1 = num2 = num3 = num4 = num5 = 1;
		SaveData ();
		SetScene ();
	}
	//南京錠を解除すると南京錠の鍵が出現
	private IEnumerator NankinAnime2() {
		// Opens the carried padlock, disposing NANKIN and giving NANKINPLUG in item mode.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
        unlockSound.Play ();
		yield return new WaitForSeconds (0.5f);
		disabledUI = false;
		num1 = num2 = num3 = num4 = num5 = 1;
		SetItemStatus("NANKIN", DISPOSED, true);
		GotItemProcedure("NANKINPLUG", true);			
		SaveData ();
		SetScene ();
	}
	//南京錠が開く
	private IEnumerator NextLockAnime() {
		// Opens the next-room padlock and returns to NEXTPLATE with an empty back stack.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
        unlockSound.Play ();
		yield return new WaitForSeconds (0.5f);
		disabledUI = false;
        keyChainSound.Play ();
		nextLock=false;
		ClearStockScene();
		sceneName="NEXTPLATE";
		num1 = num2 = num3 = num4 = num5 = 1;
		SaveData ();
		SetScene ();
	}
	//食器機にキーが出現
	private IEnumerator DishMachineAnime() {
		// Unlocks the dish machine, so its open image and PURPLEKEY become available.
		disabledUI = true;
		yield return new WaitForSeconds (0.5f);
        unlockSound.Play ();
		yield return new WaitForSeconds (0.5f);
		disabledUI = false;
        shelfOpenSound.Play ();
		dishMachineLock=false;
		SaveData ();
		SetScene ();
		
	}
	/// <summary>
	/// Completes the current window stage: the first sets doorWindowGimmick and disposes MEMO, the
	/// second sets doorWindowGimmick2; both open the window.
	/// </summary>
	private IEnumerator DoorWindowAnime() {
		disabledUI = true;
		yield return new WaitForSeconds (0.8f);
        karakuriSound.Play ();
		yield return new WaitForSeconds (0.7f);
		disabledUI = false;
        shelfOpenSound.Play ();
		if(doorWindowGimmick){
			doorWindowGimmick2=true;
		}else{
			doorWindowGimmick=true;
			SetItemStatus("MEMO", DISPOSED, true);
		}

		doorWindowOpen=true;
		SaveData ();
		SetScene ();
		
	}
	//終了
	private IEnumerator EndAnime() {
        // Sets chapter 2 and saves before loading the End scene.
        searchSound.Play();
        yield return new WaitForSeconds (0.5f);
        chapterNum = 2;
        SaveData();
		SceneManager.LoadScene ("End");
	}
	//汎用のDisableな変化画像をその時間表示する
	private IEnumerator MomentAnime(string imgName,float seconds) {

		// Shows the given image on overlay 1 for the given time; the following SetScene puts the
		// normal picture back.
		SetSceneImage (imgName, 1);
		yield return new WaitForSeconds (seconds);
		SetScene ();
	}
	//ボタンのオンオフ
	private void SwitchButtons (bool onOff) {
		// buttonStat records the state and is saved. Turning the buttons on shows the tips button
		// only in japanMode; turning them off always hides it.
		if (onOff) {
            buttonStat = true;
			turnRightButton.gameObject.SetActive (true);
			turnLeftButton.gameObject.SetActive (true);
			goBackButton.gameObject.SetActive (true);
			itemBox1.gameObject.SetActive (true);
			itemBox2.gameObject.SetActive (true);
			itemBox3.gameObject.SetActive (true);
			itemBox4.gameObject.SetActive (true);
			itemBox5.gameObject.SetActive (true);
			itemBox6.gameObject.SetActive (true);
			itemBox7.gameObject.SetActive (true);
			itemBoxImage1.gameObject.SetActive (true);
			itemBoxImage2.gameObject.SetActive (true);
			itemBoxImage3.gameObject.SetActive (true);
			itemBoxImage4.gameObject.SetActive (true);
			itemBoxImage5.gameObject.SetActive (true);
			itemBoxImage6.gameObject.SetActive (true);
			itemBoxImage7.gameObject.SetActive (true);
			informationButton.gameObject.SetActive (true);
			if (japanMode) {
				tipsButton.gameObject.SetActive (true);
			}
		} else {
            buttonStat = false;
            turnRightButton.gameObject.SetActive (false);
			turnLeftButton.gameObject.SetActive (false);
			goBackButton.gameObject.SetActive (false);
			itemBox1.gameObject.SetActive (false);
			itemBox2.gameObject.SetActive (false);
			itemBox3.gameObject.SetActive (false);
			itemBox4.gameObject.SetActive (false);
			itemBox5.gameObject.SetActive (false);
			itemBox6.gameObject.SetActive (false);
			itemBox7.gameObject.SetActive (false);
			itemBoxImage1.gameObject.SetActive (false);
			itemBoxImage2.gameObject.SetActive (false);
			itemBoxImage3.gameObject.SetActive (false);
			itemBoxImage4.gameObject.SetActive (false);
			itemBoxImage5.gameObject.SetActive (false);
			itemBoxImage6.gameObject.SetActive (false);
			itemBoxImage7.gameObject.SetActive (false);
			informationButton.gameObject.SetActive (false);
			tipsButton.gameObject.SetActive (false);
		}
	}

	//指定Spriteをクリア
	private void ClearSceneImage (int i) {
		// Out-of-range indexes do nothing.
		switch (i) {
		case 0: baseSprite.sprite=null;break;
		case 1: ol1Sprite.sprite=null;break;
		case 2: ol2Sprite.sprite=null;break;
		case 3: ol3Sprite.sprite=null;break;
		case 4: ol4Sprite.sprite=null;break;
		case 5: ol5Sprite.sprite=null;break;
		case 6: ol6Sprite.sprite=null;break;
		case 7: ol7Sprite.sprite=null;break;
		case 8: ol8Sprite.sprite=null;break;
		case 9: ol9Sprite.sprite=null;break;
		}
	}
	//指定Spriteに画像を貼りつける
	private void SetSceneImage (string imgName, int i) {
		// A path with no resource loads null and leaves the layer empty. Index 10 targets
		// animeLayer, and values outside 0 to 10 are ignored.
		Sprite s=Resources.Load<Sprite> (imgName);
		switch (i) {
		case 0: baseSprite.sprite=s;break;
		case 1: ol1Sprite.sprite=s;break;
		case 2: ol2Sprite.sprite=s;break;
		case 3: ol3Sprite.sprite=s;break;
		case 4: ol4Sprite.sprite=s;break;
		case 5: ol5Sprite.sprite=s;break;
		case 6: ol6Sprite.sprite=s;break;
		case 7: ol7Sprite.sprite=s;break;
		case 8: ol8Sprite.sprite=s;break;
		case 9: ol9Sprite.sprite=s;break;
		case 10: animeSprite.sprite=s;break;
		}
	}

	/// <summary>
	/// Makes the new item the examined one in item mode; the pickup sound plays in the redraw
	/// triggered by SetItemStatus.
	/// </summary>
	private void GotItemProcedure(string str, bool snd) {
		gotItem = snd;
		currentItemName = str;
		hotItemName = "BLANK";
		itemMode = true;
		SetItemStatus (str, OWNED, true);
	}
	//ステータス変更とセーブを一行で呼び出せる
	public void SetItemStatus(string itemName, int val, bool clearSelect) {
		// Only the first matching item changes, and with clearSelect the selection is dropped too.
		// Whether or not a match is found, the method redraws and saves.
		for (int i = 0; i < item.Length; i++) {
			if (item [i].itemName == itemName) {
				item [i].itemStatus = val;
				if (clearSelect) {
					hotItemName = "BLANK";
					ClearSelectedItemBox ();
				}
				SetScene();
				SaveData ();
				return;
			}
		}
		SetScene();
		SaveData ();
	}

	/// <summary>
	/// Shows the opening card for the current language when entryFlag is set, otherwise the fade
	/// mask. It holds the image opaque for intervalTime, then fades it over executeTime. For
	/// example, FadeIn(0.1, 1.0, true) waits 0.1 s, reaches alpha 0.5 about 0.5 s later, and
	/// ShortCuts re-enables input 0.5 s after the start.
	/// </summary>
	private IEnumerator FadeIn(float intervalTime, float executeTime, bool shortCut) {

		disabledUI = true;

		if (entryFlag) {
			Debug.Log ("ENTRY");
			entryFlag=false;
			if(japanMode){
				fadingSprite.sprite=Resources.Load <Sprite>("ETC/VENDREDI");
			}else{
				fadingSprite.sprite=Resources.Load <Sprite>("ETC/FRIDAY");
			}
		}else{
			Debug.Log ("FADE");
			fadeFlag=false;
			fadingSprite.sprite=Resources.Load <Sprite>("ETC/FADINGMASK");
		}
		if (shortCut) {
			StartCoroutine (ShortCuts(executeTime));
		}
		time = fadetime = executeTime;
		fadingAlpha = 1f;
		
		fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		yield return new WaitForSeconds (intervalTime);
		
		while (fadingAlpha >= 0) {
			time -= Time.deltaTime;
			
			yield return new WaitForSeconds (Time.deltaTime);
			
			fadingAlpha = time / fadetime;
			fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		}
	}
	/// <summary>
	/// Re-enables input halfway through the fade, before the fade has finished.
	/// </summary>
	private IEnumerator ShortCuts(float executeTime) {
		yield return new WaitForSeconds (executeTime/2);
		disabledUI = false;
	}

	/// <summary>
	/// Pushes the current close-up; whatever was in sceneStock4 is dropped.
	/// </summary>
	private void StockScene () {
		sceneStock4 = sceneStock3;
		sceneStock3 = sceneStock2;
		sceneStock2 = sceneStock1;
		sceneStock1 = sceneName;
	}

	private void ClearStockScene () {
		sceneStock4 = sceneStock3 = sceneStock2 = sceneStock1 = "BLANK";
	}

	/// <summary>
	/// Unknown names count as ORIGIN.
	/// </summary>
	private int GetItemStatus(string str) {
		for (int i = 0; i < item.Length; i++) {
			if(item[i].itemName == str) {
				return item[i].itemStatus;
			}
		}
		return ORIGIN;
	}

	/// <summary>
	/// F and H areas use the _W button images and set nowMode false. Item mode shows only the back
	/// button. The room view shows the turn buttons except in an area starting with "C". Close-ups
	/// show only back, which is hidden while looking through the peephole.
	/// </summary>
	private void ChangeDirectionButton(){
		if(directionName.Substring (0, 1) == "F" || directionName.Substring (0, 1) == "H"){
            turnLeftButtonImage.sprite = Resources.Load<Sprite>("ETC/TurnLeftButton_W");
            turnRightButtonImage.sprite = Resources.Load<Sprite>("ETC/TurnRightButton_W");
            goBackButtonImage.sprite = Resources.Load<Sprite>("ETC/GoBackButton_W");
            nowMode = false;
		}else{
            turnLeftButtonImage.sprite = Resources.Load<Sprite>("ETC/TurnLeftButton");
            turnRightButtonImage.sprite = Resources.Load<Sprite>("ETC/TurnRightButton");
            goBackButtonImage.sprite = Resources.Load<Sprite>("ETC/GoBackButton");
            nowMode = true;
		}
		if (itemMode) {
			turnRightButton.gameObject.SetActive (false);
			turnLeftButton.gameObject.SetActive (false);
			goBackButton.gameObject.SetActive (true);
		} else if (sceneName == "BLANK") {
			if(directionName.Substring (0, 1) == "C"){
				turnRightButton.gameObject.SetActive (false);
				turnLeftButton.gameObject.SetActive (false);
			}else{
				turnRightButton.gameObject.SetActive (true);
				turnLeftButton.gameObject.SetActive (true);
			}
			goBackButton.gameObject.SetActive (false);
		} else {
			if(sceneName=="PEEPHOLE" && sceneLook){
				goBackButton.gameObject.SetActive (false);
			}else{
				goBackButton.gameObject.SetActive (true);
			}

			turnRightButton.gameObject.SetActive (false);
			turnLeftButton.gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Reads the current pointer, scales it into reference units and tests that it lies strictly
	/// inside the region. On a 1200 by 2048 screen, a tap at (600, 1000) becomes (300, 500), which
	/// is inside doorPos. A null region becomes a zero-size one that no tap can satisfy.
	/// </summary>
	private bool CheckTouchPos(TouchPoint touchPoint) {
		if (touchPoint == null) {
			touchPoint=new TouchPoint(0,0,0,0);
		}
		touchPos = Input.mousePosition;
		AdjustTouchPoint ();
		
		if (touchPos.y * adjustHeight > touchPoint.startPoint.y) {
			if (touchPos.y * adjustHeight < touchPoint.endPoint.y) {
				if (touchPos.x * adjustWidth > touchPoint.startPoint.x) {
					if (touchPos.x * adjustWidth < touchPoint.endPoint.x) {
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Recomputed on every check, so the current screen size is used; for example, 600 / 1200 gives
	/// 0.5.
	/// </summary>
	private void AdjustTouchPoint() {
		adjustWidth = refWidth / Screen.width;
		adjustHeight = refHeight / Screen.height;
	}

	/// <summary>
	/// Only the exact text "True" gives true.
	/// </summary>
	private bool StrToBool(string str) {
		if(str=="True") {
			return true;
		}else {
			return false;
		}
	}
}

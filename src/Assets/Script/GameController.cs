// コントローラ（コントローラ - 本ソースの事）
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public partial class GameController : MonoBehaviour {
	/// <summary>
	/// Last pointer position in screen pixels. Update records it on release for the debug log, and
	/// CheckTouchPos overwrites it with Input.mousePosition before every hit test, so it always
	/// holds the tap being handled.
	/// </summary>
	private Vector3 touchPos;
	
	/// <summary>
	/// Two-character view key. The first character picks the area ("1", "F", "G" or "H" in the
	/// scene rules) and the second is the compass letter N, E, S or W that the turn buttons rotate.
	/// SetScene draws it as a room image whenever sceneName is "BLANK".
	/// </summary>
	public string directionName;
	/// <summary>
	/// Close-up key; "BLANK" means the room view of directionName is shown instead of a close-up.
	/// </summary>
	public string sceneName;
	/// <summary>
	/// hotItemName is the item selected in the bar, applied to the next scene tap; currentItemName
	/// is the item opened in item mode. Both use "BLANK" for none.
	/// </summary>
	public string hotItemName;
	public string currentItemName;
	
	/// <summary>
	/// While true, Update skips CheckAction and most button handlers return at once; animations and
	/// fades set it and clear it when they finish.
	/// </summary>
	public bool disabledUI;
	public bool itemMode;
	public bool gotItem;
	public bool japanMode;
    public bool buttonStat;

    /// <summary>
    /// Stored progress marker: a stored 0 means there is no save yet, in which case LoadData sets
    /// 1, and EndAnime sets 2 before loading the End scene.
    /// </summary>
    public int chapterNum;
	public int tipsNum;
    
	public Button turnRightButton;
	public Button turnLeftButton;
	public Button goBackButton;
    public Button informationButton;
    public Button tipsButton;
    
    /// <summary>
    /// Provides the base layer and nine overlay objects; Start caches their SpriteRenderers, which
    /// SetScene addresses as indexes 0 (base) to 9.
    /// </summary>
    public SceneLayers currentScene;
	
	private float adjustWidth;
	private float adjustHeight;
	
	/// <summary>
	/// fadingMask's renderer carries fades, the loading image and the camera flash; SetSceneImage
	/// reaches animeLayer through index 10.
	/// </summary>
	public Scene fadingMask;
	public Scene animeLayer;
    
	/// <summary>
	/// Current fade alpha, from 1 (opaque) down to 0, written by FadeIn and CameraFlashAnime at
	/// each step.
	/// </summary>
	public float fadingAlpha;
    public float overWrapAlpha;
	public float fadeTime;
	public float counter;
    
	private SpriteRenderer baseSprite;
	private SpriteRenderer ol1Sprite;
	private SpriteRenderer ol2Sprite;
	private SpriteRenderer ol3Sprite;
	private SpriteRenderer ol4Sprite;
	private SpriteRenderer ol5Sprite;
	private SpriteRenderer ol6Sprite;
	private SpriteRenderer ol7Sprite;
	private SpriteRenderer ol8Sprite;
	private SpriteRenderer ol9Sprite;
	
	private SpriteRenderer fadingSprite;
	private SpriteRenderer animeSprite;
	
	/// <summary>
	/// The tips alert and its two buttons, always shown or hidden together by ShowAlert.
	/// </summary>
	public Scene alert;
	public Button leftButton;
	public Button rightButton;
    private Image leftButtonImage;
    private Image rightButtonImage;
    private Image alertImage;

    private Image turnLeftButtonImage;
    private Image turnRightButtonImage;
    private Image goBackButtonImage;

    /// <summary>
    /// Countdown and total duration shared by FadeIn and CameraFlashAnime; alpha is computed as
    /// time / fadetime.
    /// </summary>
    private float time;
	public float fadetime;
	
	/// <summary>
	/// Every item with its status; statuses use the constants below and are saved under the item's
	/// name.
	/// </summary>
	public Item[] item;

	public ItemBox itemBox1;
	public ItemBox itemBox2;
	public ItemBox itemBox3;
	public ItemBox itemBox4;
	public ItemBox itemBox5;
	public ItemBox itemBox6;
	public ItemBox itemBox7;
	
	/// <summary>
	/// itemImage1 to itemImage7 below cache the Image components of these objects; DisplayItems and
	/// ClearItems swap their sprites.
	/// </summary>
	public Image itemBoxImage1;
	public Image itemBoxImage2;
	public Image itemBoxImage3;
	public Image itemBoxImage4;
	public Image itemBoxImage5;
	public Image itemBoxImage6;
	public Image itemBoxImage7;

	private Image itemImage1;
	private Image itemImage2;
	private Image itemImage3;
	private Image itemImage4;
	private Image itemImage5;
	private Image itemImage6;
	private Image itemImage7;
	
	/// <summary>
	/// blankItem fills empty slots, and its itemName has to be "BLANK" because ListUpOwnItems finds
	/// free slots by that name. The arrows take box 7 or box 1 when the bar has two pages.
	/// </summary>
	public Item blankItem;
	public Item leftArrow;
	public Item rightArrow;
	/// <summary>
	/// Rebuilt by ListUpOwnItems on every redraw; DisplayItems reads indexes up to 11, so it needs
	/// at least twelve slots.
	/// </summary>
	public Item[] ownItem;
	
	/// <summary>
	/// true shows the first page of owned items and false the second. It only changes what is shown
	/// once ownItem[7] is filled, that is, once eight or more items are owned.
	/// </summary>
	private bool itemBoxPage;
	
	/// <summary>
	/// Touch regions are expressed in this 600 by 1024 reference space; AdjustTouchPoint scales
	/// screen pixels into it.
	/// </summary>
	private const float refWidth = 600; //参照イメージサイズ 横
	private const float refHeight = 1024; //参照イメージサイズ 縦

	/// <summary>
	/// Item status values. ORIGIN is the state before pickup and is also what GetItemStatus returns
	/// for unknown names; OWNED puts an item in the bar; DISPOSED marks it used.
	/// </summary>
	private const int ORIGIN = 0;
	private const int OWNED = 1;
	private const int PLACED1 = 2;
	private const int PLACED2 = 3;
	private const int PLACED3 = 4;
	private const int PLACED4 = 5;
	private const int PLACED5 = 6;
	private const int DISPOSED = 7;

	/// <summary>
	/// Resource paths chosen by SetScene for the base sprite and nine overlays; "BLANK" leaves a
	/// layer empty. CameraFlashAnime copies these finished paths into the photo slots.
	/// </summary>
	private string baseStr;
	private string ol1Str;
	private string ol2Str;
	private string ol3Str;
	private string ol4Str;
	private string ol5Str;
	private string ol6Str;
	private string ol7Str;
	private string ol8Str;
	private string ol9Str;

	/// <summary>
	/// Two stored photos of nine layers each: photoImg0 to 8 hold the newest shot and photoImg10 to
	/// 18 the one before it. A new shot shifts the newest into the older set.
	/// </summary>
	private string photoImg0;
	private string photoImg1;
	private string photoImg2;
	private string photoImg3;
	private string photoImg4;
	private string photoImg5;
	private string photoImg6;
	private string photoImg7;
	private string photoImg8;
	private string photoImg10;
	private string photoImg11;
	private string photoImg12;
	private string photoImg13;
	private string photoImg14;
	private string photoImg15;
	private string photoImg16;
	private string photoImg17;
	private string photoImg18;

	private string colorBall;

	/// <summary>
	/// Back stack of close-ups, newest in sceneStock1. StockScene pushes and the back button pops,
	/// refilling sceneStock4 with "BLANK"; popping a "BLANK" entry returns to the room view.
	/// </summary>
	public string sceneStock1;
	public string sceneStock2;
	public string sceneStock3;
	public string sceneStock4;

	/// <summary>
	/// Per-view toggles, such as an opened shelf or running water. Turning or going back clears
	/// sceneLook, and itemLook plays the same role for the item being examined.
	/// </summary>
	public bool sceneLook;
	public bool itemLook;
	public bool sceneLook2;
	public bool itemLook2;

	/// <summary>
	/// gimmickTrigger counts the steps of whichever multi-tap puzzle the current view holds and is
	/// reset by the back button. nowPhoto is 0 for the camera itself, 1 for the newest photo and 2
	/// for the older one.
	/// </summary>
	public int gimmickTrigger;
	public int gimmickTrigger2;
	public int nowPhoto;

	/// <summary>
	/// entryFlag asks the next SetScene for the opening fade and fadeFlag for a shorter mask fade;
	/// FadeIn clears the flag it handles. ChangeDirectionButton writes nowMode, which picks white
	/// item backgrounds.
	/// </summary>
	public bool entryFlag;
	public bool fadeFlag;
	public bool fromInfo;
	public bool nowMode;

	/// <summary>
	/// Padlock dial values; every reset puts them back to 1.
	/// </summary>
	public int num1;
	public int num2;
	public int num3;
	public int num4;
	public int num5;

	/// <summary>
	/// Set by SetScene when the peephole view is drawn with BINO selected; after that, a selected
	/// CAMERA shows the same zoomed image. Going back clears it.
	/// </summary>
	public bool useBino;

	/// <summary>
	/// Puzzle flags, saved as "True"/"False" strings. Plate flags are true while a plate is still
	/// fixed; lock flags are true while locked and are cleared by the unlocking coroutines.
	/// </summary>
	public bool plateS;
	public bool plateE1;
	public bool plateE2;
	public bool plateW1;
	public bool plateW2;
	public bool plateExit;
	public bool nankinLock;
	public bool doorLock;
	public bool doorWindowGimmick;
	public bool doorWindowGimmick2;
	public bool bathroomDoorLock;
	public bool toiletFlash;
	public bool doorWindowOpen;
	public bool waterGimmick;
	public bool lookBed;
	public bool nextLock;
	public bool dishMachineLock;

	/// <summary>
	/// Bound by SetSound to this object's AudioSource components by index.
	/// </summary>
	private AudioSource searchSound;
	private AudioSource waveSound;
	private AudioSource getItemSound;
	private AudioSource unlockSound;
	private AudioSource unlock2Sound;
	private AudioSource doorLockSound;
	private AudioSource moveSound;
	private AudioSource clickSound;
	private AudioSource crackSound;
	private AudioSource dropSound;
	private AudioSource shelfOpenSound;
	private AudioSource screwSound;
	private AudioSource cameraSound;
	private AudioSource closeDoorSound;
	private AudioSource waterSound;
	private AudioSource vacanceSound;
	private AudioSource vacanceDarkSound;
	private AudioSource wirecutSound;
	private AudioSource metallicSound;
	private AudioSource keyChainSound;
	private AudioSource karakuriSound;
	private AudioSource toiletFlashSound;

	/// <summary>
	/// Tap regions in reference units, built once by SetPos and tested by CheckTouchPos.
	/// </summary>
	private TouchPoint allPos;
	private TouchPoint windowClosePos;
	private TouchPoint resetPos;
	private TouchPoint languagePos;
	private TouchPoint windowAllPos;
	private TouchPoint japanesePos;
	private TouchPoint englishPos;
	private TouchPoint morePos;
	private TouchPoint resultPos;
	private TouchPoint cameraShotPos;
	private TouchPoint doorPos;
	private TouchPoint plateNPos;
	private TouchPoint plateE1Pos;
	private TouchPoint plateE2Pos;
	private TouchPoint plateW1Pos;
	private TouchPoint plateW2Pos;
	private TouchPoint plateSPos;
	private TouchPoint dustBoxPos;
	private TouchPoint dustBoxEPos;
	private TouchPoint nankinPos;
	private TouchPoint plateOpenPos;
	private TouchPoint num1Pos;
	private TouchPoint num2Pos;
	private TouchPoint num3Pos;
	private TouchPoint num4Pos;
	private TouchPoint num5Pos;
	private TouchPoint memoPos;
	private TouchPoint floorPos;
	private TouchPoint peepHolePos;
	private TouchPoint lookRoomPos;
	private TouchPoint doorWindowPos;
	private TouchPoint doorWindow1Pos;
	private TouchPoint doorWindow2Pos;
	private TouchPoint doorWindow3Pos;
	private TouchPoint doorWindow4Pos;
	private TouchPoint branchLeftPos;
	private TouchPoint branchRightPos;
	private TouchPoint holeOutPos;
	private TouchPoint plateExitPos;
	private TouchPoint drainPos;
	private TouchPoint goDoorPos;
	private TouchPoint bathroomDoorPos;
	private TouchPoint showerBasePos;
	private TouchPoint showerDrainPos;
	private TouchPoint showerDrainClosePos;
	private TouchPoint toiletNPos;
	private TouchPoint toiletWPos;
	private TouchPoint flashPos;
	private TouchPoint toiletUpPos;
	private TouchPoint sinkPos;
	private TouchPoint bedPos;
	private TouchPoint bulbRPos;
	private TouchPoint bulbLPos;
	private TouchPoint waterPos;
	private TouchPoint windowNPos;
	private TouchPoint windowWPos;
	private TouchPoint nextLockPos;
	private TouchPoint doorBRPos;
	private TouchPoint dishMachinePos;
	private TouchPoint dishOpenPos;

	private void Start () {

        // Registers logging handlers for every Maio callback, then starts Maio with MEDIA_ID.
        Maio.OnInitialized += () => {
            Debug.Log("Maio.OnInitialized");
        };

        Maio.OnChangedCanShow += (zoneId, newValue) => {
            Debug.Log(string.Format("Maio.OnChangedCanShow('{0}', {1})", zoneId, newValue));
        };

        Maio.OnStartAd += (zoneId) => {
            Debug.Log(string.Format("Maio.OnStartAd('{0}')", zoneId));
        };

        Maio.OnFinishedAd += (zoneId, playtime, skipped, rewardParam) => {
            Debug.Log(string.Format("Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')", zoneId, playtime, skipped, rewardParam));
        };
        
        Maio.OnClickedAd += (zoneId) => {
            Debug.Log(string.Format("Maio.OnClickedAd('{0}')", zoneId));
        };

        Maio.OnClosedAd += (zoneId) => {
            Debug.Log(string.Format("Maio.OnClosedAd('{0}')", zoneId));
        };

        Maio.OnFailed += (zoneId, reason) => {
            Debug.Log(string.Format("Maio.OnFailed('{0}', {1}", zoneId, reason));
        };

        Maio.Start(MEDIA_ID);

        // The renderers and images are looked up once here, so SetScene and the item bar can swap
        // sprites without further GetComponent calls.
        baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
		ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
		ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
		ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
		ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
		ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
		ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
		ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
		ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
		ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
		
		fadingSprite = fadingMask.GetComponent<SpriteRenderer> ();
		animeSprite = animeLayer.GetComponent<SpriteRenderer> ();
		
		leftButtonImage = leftButton.GetComponent<Image> ();
		rightButtonImage = rightButton.GetComponent<Image> ();
		alertImage = alert.GetComponent<Image> ();

        turnLeftButtonImage = turnLeftButton.GetComponent<Image>();
        turnRightButtonImage = turnRightButton.GetComponent<Image>();
        goBackButtonImage = goBackButton.GetComponent<Image>();
        
        fadingAlpha = 0f;
		
		disabledUI = false;
		
		itemImage1 = itemBoxImage1.GetComponent<Image>();
		itemImage2 = itemBoxImage2.GetComponent<Image>();
		itemImage3 = itemBoxImage3.GetComponent<Image>();
		itemImage4 = itemBoxImage4.GetComponent<Image>();
		itemImage5 = itemBoxImage5.GetComponent<Image>();
		itemImage6 = itemBoxImage6.GetComponent<Image>();
		itemImage7 = itemBoxImage7.GetComponent<Image>();

		// Sounds must be bound before waveSound is checked below and before any redraw plays a
		// sound.
		SetSound ();

		// The scale factors and the regions are prepared before any tap can be checked.
		AdjustTouchPoint ();
		SetPos ();
		
		// LoadData restores the position, flags and item statuses that SetScene reads. On a fresh
		// start it also writes "BLANK" photo keys, which LoadPhotoData then reads back.
		LoadData ();
		LoadPhotoData ();
		
		// Every session starts with the buttons shown, nothing selected and the first inventory
		// page.
		SwitchButtons (true);
		ClearSelectedItemBox ();
		itemBoxPage = true;

		gotItem = false;
		
		currentItemName = hotItemName = "BLANK";
		
		itemMode = false;
		
		// Hiding the alert also starts DelayFalse, which clears disabledUI 0.5 s later.
		ShowAlert (false);

		sceneLook = sceneLook2 = itemLook = itemLook2 = false;

		gimmickTrigger = gimmickTrigger2 = nowPhoto = 0;
		
		num1 = num2 = num3 = num4 = num5 = 1;

		if (japanMode) {
			tipsButton.gameObject.SetActive (true);
		} else {
			tipsButton.gameObject.SetActive (false);
		}
		
		// Starts the wave loop quietly; SetScene adjusts it again for the current area.
		if (!waveSound.isPlaying) {
			waveSound.volume=0.1f;
			waveSound.Play ();
		}

		// First redraw; it also starts the opening fade when entryFlag is set.
		SetScene();
	}
	
	private void Update() {
		// Taps are handled on release of the primary button, and only while input is not blocked.
		if (Input.GetMouseButtonUp (0)) {
			touchPos = Input.mousePosition;
			Debug.Log ("X= " + touchPos.x + " Y= " + touchPos.y);
			if (!disabledUI) {
				CheckAction ();
			}
		}
	}

	private void Awake() {
	}
	
	private void OnApplicationQuit () {
		waveSound.Stop ();
		vacanceSound.Stop ();
		vacanceDarkSound.Stop ();
		
		SaveData ();
	}
	//誤操作防止
	private IEnumerator MomentStop() {
		disabledUI = true;

		yield return new WaitForSeconds (0.3f);
		
		disabledUI = false;
	}
	
	/// <summary>
	/// Rotates the view clockwise (N to E to S to W to N) by rewriting the second character of
	/// directionName.
	/// </summary>
	public void OnTurnRightButtonClicked() {
		if (disabledUI)
			return;
		
		searchSound.Play ();

		// An unknown letter is kept unchanged, so only the four compass letters rotate.
		string d = directionName.Substring (1, 1);
		
		if (d == "N") {
			d = "E";
		} else if (d == "E") {
			d = "S";
		} else if (d == "S") {
			d = "W";
		} else if (d == "W") {
			d = "N";
		}

		sceneLook = false;
		
		directionName = directionName.Substring (0, 1) + d;
		
		// In area "1" each turn counts in gimmickTrigger. Starting from 0, the third turn plays
		// EndAnime, and the new direction is never drawn.
		if (directionName.Substring (0, 1) == "1") {
			gimmickTrigger++;
			if (gimmickTrigger >= 3) {
				StartCoroutine (EndAnime ());
				return;
			}
		}
		
		SetScene ();
	}
	
	/// <summary>
	/// Same as turning right but counterclockwise (N to W to S to E to N), with the same turn
	/// counting in area "1".
	/// </summary>
	public void OnTurnLeftButtonClicked() {
		if (disabledUI)
			return;
		
		searchSound.Play ();

		string d = directionName.Substring (1, 1);
		
		if (d == "N") {
			d = "W";
		} else if (d == "W") {
			d = "S";
		} else if (d == "S") {
			d = "E";
		} else if (d == "E") {
			d = "N";
		}

		sceneLook = false;

		directionName = directionName.Substring (0, 1) + d;
		
		if (directionName.Substring (0, 1) == "1") {
			gimmickTrigger++;
			if (gimmickTrigger >= 3) {
				StartCoroutine (EndAnime ());
				return;
			}
		}

		SetScene ();
	}
	
	/// <summary>
	/// In item mode this closes the examined item. Otherwise it pops one close-up from the stack;
	/// because sceneStock4 is refilled with "BLANK", popping past the last stored close-up returns
	/// to the room view.
	/// </summary>
	public void OnGoBackButtonClicked() {
		if (disabledUI)
			return;
		
		if (itemMode) {
			itemMode = false;
			hotItemName = currentItemName = "BLANK";
			nowPhoto = 0;
			itemLook = itemLook2 = false;
			// Dial positions survive only while nankinLock is still set; once it is open, leaving
			// resets them to 1.
			if(!nankinLock){
				num1 = num2 = num3 = num4 = num5 = 1;
			}
			ClearSelectedItemBox ();
		} else {
			sceneName = sceneStock1;
			sceneStock1 = sceneStock2;
			sceneStock2 = sceneStock3;
			sceneStock3 = sceneStock4;
			sceneStock4 = "BLANK";
			sceneLook = sceneLook2 = false;
			gimmickTrigger = gimmickTrigger2 = 0;

			if(!nankinLock){
				num1 = num2 = num3 = num4 = num5 = 1;
			}
			useBino=false;
		}
		
		searchSound.Play ();
		SetScene ();
	}
	

}

/*
 * Runs the ending screen: it reads saved settings from PlayerPrefs, marks the game cleared at
 * chapter 2, saves, and picks the thank-you image by language. If the saved fromInfo flag is set
 * it shows every sprite at once; otherwise EndFade plays sounds and fades the sprites in while
 * disabledUI blocks taps. Both paths end in EndLoop, which cycles the end-scene images. The
 * information button saves and then loads the "Info" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndController : MonoBehaviour
{
	Vector3 touchPos;
	public bool disabledUI = false;
	public bool japanMode = false;
	public bool clearedFlag = false;
	public bool fromInfo = false;
	public int chapterNum = 0;
	float adjustWidth;
	float adjustHeight;

	SpriteRenderer baseSprite;
	SpriteRenderer thankYouSprite;
	SpriteRenderer endSceneSprite;
	SpriteRenderer copyRightSprite;

	public Scene thankYou;
	public Scene copyRight;
	public Button informationButton;

	GameObject endScene;

	const float refWidth = 600f;
	const float refHeight = 1024f;

	AudioSource searchSound;
	AudioSource vacanceSound;
	AudioSource doorCloseSound;

	TouchPoint allPos;

	void Start()
	{
		thankYouSprite = thankYou.GetComponent<SpriteRenderer>();
		copyRightSprite = copyRight.GetComponent<SpriteRenderer>();
		endScene = GameObject.Find("EndScene");
		endSceneSprite = endScene.GetComponent<SpriteRenderer>();
		
		disabledUI = false;

		informationButton.gameObject.SetActive(true);

		// Sound sources are only looked up here, so this must run before any Play call.
		SetSound();
		AdjustTouchPoint();
		SetPos();
		// Stored values are read first so the next lines can override chapter and cleared flag
		// while keeping japanMode and fromInfo.
		LoadData();

		if (!clearedFlag ) {
			clearedFlag = true;
		} 

		chapterNum = 2;

		SaveData();

		endSceneSprite.sprite = Resources.Load<Sprite> ("ETC/ENDSCENE_VENDREDI");

		if (japanMode)
		{
			thankYouSprite.sprite = Resources.Load<Sprite> ("ETC/END_VENDREDI");
		}
		else
		{
			thankYouSprite.sprite = Resources.Load<Sprite> ("ETC/END_FRIDAY");
		}
		
		
		// The flag is cleared and saved at once, so the next entry to this scene fades in again.
		if (fromInfo) 
		{
			Debug.Log ("FROMINFO");
			fromInfo = false;
			SaveData ();
			thankYouSprite.material.color = new Color(1f, 1f, 1f, 1f);
			copyRightSprite.material.color = new Color(1f, 1f, 1f, 1f);
			endSceneSprite.material.color = new Color(1f, 1f, 1f, 1f);
			informationButton.gameObject.SetActive(true);
			vacanceSound.Play ();
			StartCoroutine (EndLoop ());
		} 
		else 
		{
			// Alpha zero hides the sprites so EndFade can raise it step by step.
			thankYouSprite.material.color = new Color(1f, 1f, 1f, 0f);
			copyRightSprite.material.color = new Color(1f, 1f, 1f, 0f);
			endSceneSprite.material.color = new Color(1f, 1f, 1f, 0f);
			informationButton.gameObject.SetActive(false);
			StartCoroutine(EndFade());
		}
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			touchPos = Input.mousePosition;
			Debug.Log ("X= " + touchPos.x + " Y= " + touchPos.y);
			Debug.Log ("CHK1");
			// disabledUI stays true during EndFade, so taps during the fade are ignored.
			if (!disabledUI) 
			{
				Debug.Log ("CHK2");
				CheckAction ();
			}
		}
	}

	void Awake()
	{

	}

	void OnApplicationQuit()
	{
		vacanceSound.Stop ();
		SaveData ();
	}

	public void CheckAction()
	{

	}

	IEnumerator EndFade() {

		disabledUI = true;
		
		doorCloseSound.Play ();

		yield return new WaitForSeconds (2f);

		vacanceSound.Play ();

		float time = 0f;
		float fadetime = 3f;

		float endSceneAlpha = 0f;
		// Alpha is elapsed time over fadetime; with fadetime 3 the loop ends once more than 3
		// seconds pass, leaving alpha just above 1.
		while (endSceneAlpha <= 1f) 
		{
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			endSceneAlpha = time / fadetime;
			endSceneSprite.material.color = new Color(1f, 1f, 1f, endSceneAlpha);
		}

		yield return new WaitForSeconds (2f);

		time = 0f;
		fadetime = 4f;
		float thankYouAlpha = 0f;
		while (thankYouAlpha <= 1f) 
		{
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			thankYouAlpha = time / fadetime;
			thankYouSprite.material.color = new Color(1f, 1f, 1f, thankYouAlpha);
		}

		// Input comes back only after both fades have finished.
		disabledUI = false;

		informationButton.gameObject.SetActive(true);
		copyRightSprite.material.color = new Color(1f, 1f, 1f, 1f);

		StartCoroutine (EndLoop ());

	}

	IEnumerator EndLoop() {

		int lp = 0;
		// Fifty rounds of four 5-second frames run about 1000 seconds and stop on the first image.
		while(lp < 50) {
			endSceneSprite.sprite = Resources.Load<Sprite> ("ETC/ENDSCENE_VENDREDI2");
			yield return new WaitForSeconds (5f);
			endSceneSprite.sprite = Resources.Load<Sprite> ("ETC/ENDSCENE_VENDREDI3");
			yield return new WaitForSeconds (5f);    
			endSceneSprite.sprite = Resources.Load<Sprite> ("ETC/ENDSCENE_VENDREDI4");
			yield return new WaitForSeconds (5f);    
			endSceneSprite.sprite = Resources.Load<Sprite> ("ETC/ENDSCENE_VENDREDI");
			yield return new WaitForSeconds (5f);    
			lp++;
		}
	}

	bool CheckTouchPos(TouchPoint touchPoint)
	{
		// A null rectangle becomes zero-sized, which no point can be inside because the bounds are
		// strict.
		if (touchPoint == null)
		{
			touchPoint = new TouchPoint(0f, 0f, 0f, 0f);
		}

		touchPos = Input.mousePosition;

		AdjustTouchPoint();

		// The screen position is scaled into the 600x1024 reference space. For example, on a
		// 1200-pixel-wide screen, x 800 becomes 400.
		if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y && touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x) {
			return true;
		} else {
			return false;
		}
	}

	void AdjustTouchPoint()
	{
		// A 1200-pixel-wide screen gives 600/1200 = 0.5.
		adjustWidth = refWidth / Screen.width;
		adjustHeight = refHeight / Screen.height;
	}

	bool StrToBool(string str)
	{
		// bool.ToString writes "True", so saved flags read back correctly; any other text,
		// including a missing key's default, gives false.
		if(str == "True") return true; else return false;
	}


	public void OnInformationButtonClicked()
	{
		// Clicks during the fade are dropped.
		if (disabledUI)
		{
			return;
		}
		searchSound.Play ();
		SaveData ();
		StartCoroutine(GoInfo());
	}

	IEnumerator GoInfo()
	{
		informationButton.gameObject.SetActive(false);
		copyRightSprite.sprite = Resources.Load<Sprite> ("ETC/LOADING");
		// The half-second pause lets the loading image and sound show before the scene changes.
		yield return new WaitForSeconds (0.5f);
		SaveData();
		
		SceneManager.LoadScene("Info");
	}


	public void LoadData()
	{
		chapterNum = PlayerPrefs.GetInt ("CHAPTERNUM");
		
		japanMode = StrToBool(PlayerPrefs.GetString ("JAPANMODE"));

		clearedFlag = StrToBool(PlayerPrefs.GetString ("CLEAREDFLAG"));

		fromInfo = StrToBool (PlayerPrefs.GetString ("FROMINFO"));

	}

	public void SaveData()
	{
		PlayerPrefs.SetInt ("CHAPTERNUM", chapterNum);
		
		PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());

		PlayerPrefs.SetString("CLEAREDFLAG", clearedFlag.ToString());

		PlayerPrefs.SetString("FROMINFO", fromInfo.ToString());
	}

	void SetSound()
	{
		// Needs at least three AudioSources on this object in component order; fewer throws
		// IndexOutOfRangeException.
		AudioSource[] sound = GetComponents<AudioSource> ();
		searchSound = sound [0];
		vacanceSound = sound [1];
		doorCloseSound = sound [2];
	}

	void SetPos()
	{
		// Spans the full reference width and heights from 0 to 920.
		allPos = new TouchPoint (0f, 0f, refWidth, 920f);
	}
}

/*
 * Runs one level scene. Start shows the first mission dialog with time frozen, creates a Timer
 * object outside FreeMode and slides the level-name sprite in and back out. GameOverMessage takes
 * a code: 1 is time up, 2 is complete and 3 is a crash. It hides the controls and starts a
 * coroutine that waits, shows an ad and the result dialog, then freezes time. The button handlers
 * restore Time.timeScale. The static isPaused and isGameover flags are read by other scripts, and
 * CameraMove sets the static Counter flags.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
public class GameController : MonoBehaviour {

	RaycastHit hit;

    public Camera Hcamera;
    public GameObject Pausebutton;
    public GameObject PauseDialoge;
    public GameObject Gamedialoge;
    public GameObject Nextbutton;
	public Sprite TimeUp;
	public Sprite crashed;
	/// <summary>
	/// These are static so other scripts, such as the on-screen handbrake, can read them without a
	/// reference to this component.
	/// </summary>
	public static bool isPaused = false;
	public static bool isGameover ;
	Timer t;

	bool showads;

	GameObject Siren;
	bool sirenPlayed;

	SpriteRenderer Sp;

	public GameObject MissionDialoug;
	public GameObject FeulDialoug;

	public GameObject okbtn;
	public GameObject CameraButton;
	public GameObject MainCamera;
	
	Vector3 StartCameraposition;


	public AudioClip GamePlaySound;

	/// <summary>
	/// Indexed by scene index minus one, so scene 1 uses entry 0. The eleven entries cover scenes 1
	/// to 11.
	/// </summary>
	public static int[] timePerLevel;
	public static bool FromReturn;

	public Rotation[] rotate_script;

	public Sprite[] Missions;
	public GameObject[] BtnCarControls;
	public GameObject[] UiItems;
	public GameObject[] ControlsUi;

	bool isfocus;

	public Text MoneyScore;
	public Text TimeScore;

	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;


    /// <summary>
    /// Awake runs before Start, so the three interstitials are already loading when a game-over or
    /// pause screen wants to show them.
    /// </summary>
    void Awake()
    {
        //call ad load function
        MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId);
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseRestart);
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn);
        
        //Hide banner
        MoPubAds.hideBanner();
    }
	// Use this for initialization
	void Start () {


		ShowDialoge (1);
		// The level starts frozen behind the mission dialog. OkBtnClick sets timeScale back to 1.
		Time.timeScale = 0f;
		GamePlaySound = Resources.Load ("Sounds/GP", typeof(AudioClip)) as AudioClip;
		RenderSettings.fogDensity = 0;

		// Reference point for CameraMove's 1.8-unit threshold.
		StartCameraposition = this.transform.position;

		isGameover = false;
		timePerLevel = new int[]{250,250,250,250,250,250,250,250,250,250,250};
		CreateTimer ();


		MoneyScore.fontSize = 18;
		TimeScore.fontSize = 18;

		MoveTheLevelNumber ();
	}

	void MoveTheLevelNumber()
	{
		Sp = GameObject.Find ("Names").GetComponent<SpriteRenderer> ();
		// The sprite path comes from the scene index minus one, so scene 3 loads "Names/l2".
		Sp.sprite = Resources.Load ("Names/l" + (Application.loadedLevel - 1), typeof(Sprite)) as Sprite;
		// Slides the name to x 7.06 over 2.5 s. The oncomplete entry then calls MoveBack on this
		// object, which slides it out to x 20.9.
		iTween.MoveTo (Sp.gameObject,
		               iTween.Hash 
		               ("x",7.06f, "time", 2.5f,"easetype",iTween.EaseType.easeInOutElastic,
		                "oncomplete", "MoveBack", "oncompletetarget", gameObject));
	}

	void MoveBack()
	{
		iTween.MoveTo (Sp.gameObject,
		               iTween.Hash ("x", 20.9f, "time", 2.5f,"easetype",iTween.EaseType.easeInOutElastic));
	}
	void LateUpdate()
	{
		CameraMove ();
	}
	// Update is called once per frame
	void Update () {

        // Hides the pause button while either dialog is open. OkBtnClick and OnResumeClick show it
        // again.
        if (PauseDialoge.activeSelf || Gamedialoge.activeSelf)
            Pausebutton.SetActive(false);
        	


	}

	/// <summary>
	/// Fires once the object is 1.8 units to the right of its start x. Setting IsCameraAnimated
	/// stops the check until that flag is cleared elsewhere.
	/// </summary>
	void CameraMove()
	{
		if(!Counter.IsCameraAnimated)
			if (transform.position.x >= StartCameraposition.x + 1.8f) 
			{
				Counter.Complete = true;
				Counter.IsCameraAnimated = true;
			}
	}
	
	void CreateTimer()
	{
		// FreeMode gets no timer, so t stays unset. For that reason every t.pause() call repeats
		// this scene-name check.
		if (Application.loadedLevelName != "FreeMode")
		{
			GameObject t_obj = new GameObject("TimerGame");
			t = t_obj.AddComponent<Timer>();
			// Scene 1 gets timePerLevel[0] = 250. Start is called directly right after
			// AddComponent.
			t.SetTimeDuration(timePerLevel[Application.loadedLevel-1]);
			t.Start();
		}
	}
	
	
	void RateUS()
	{
		// The rate-us counter rises by one per menu return and stops at 2.
		if (PlayerPrefs.GetInt("rateus") < 2) 
		{
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus") + 1);
		}
		PlayerPrefs.SetInt("ad_flag", 2);
	}
	
	
	public void HideSteering()
	{

    }
	
	void ShowSteering()
	{

	}
	
	
	/// <summary>
	/// Codes other than 1, 2 or 3 only hide the UI, pause the timer and stop the audio, without
	/// showing a result.
	/// </summary>
	public void GameOverMessage(int val)
	{
		HideSteering();
        HideCarControls();
       	HideUiItems();
        HideControlsUi();

		if (Application.loadedLevelName != "FreeMode") 
		{
			t.pause();
		}
		GetComponent<AudioSource>().Stop();
		showads = true;
		gameObject.GetComponent<AudioSource>().Stop();
		
		
		if (val == 1) {
			StartCoroutine (TimesUp ());
			isGameover = true;
			GetComponent<AudioSource> ().PlayOneShot (Fail);
		}
		if (val == 2) {
			StartCoroutine (GameComplete ());
			isGameover = true;
			GetComponent<AudioSource> ().PlayOneShot (Win);
		}
		
		
		if (val == 3) {
			StartCoroutine (gameCrashed ());
			isGameover = true;
			GetComponent<AudioSource> ().PlayOneShot (Fail);
		}	
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so the 2 s delay passes only while timeScale is
	/// non-zero. Time is frozen at the end, after the dialog is filled in.
	/// </summary>
	IEnumerator TimesUp()
	{
		Debug.Log ("time up");
		yield return new WaitForSeconds (2f);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId);
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<Image> ().sprite = TimeUp;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";

        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        
		Time.timeScale = 0;
		
	}
	
	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds (1.5f);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId);
        Gamedialoge.SetActive (true);
		if (Application.loadedLevelName != "FreeMode") 
		{
			t.pause ();
		}

		// Unlocks one more level when the stored count is at most scene index minus one. Scene 3
		// with "levels" at 2 raises it to 3, and replaying an earlier scene adds nothing.
		if( PlayerPrefs.GetInt("levels") <= Application.loadedLevel  - 1)
		{
			PlayerPrefs.SetInt("levels" , PlayerPrefs.GetInt("levels")+1);
		}
		// The Next button appears only below scene 11, matching the eleven timer entries.
		if (Application.loadedLevel < 11) 
		{
			Nextbutton.SetActive(true);
		}
		else
		{
			Nextbutton.SetActive (false);
		}
		TimeScore.gameObject.SetActive(true);
        MoneyScore.gameObject.SetActive(true);
		// ScoreCalculate also writes the raised total back to PlayerPrefs.
		MoneyScore.text = ScoreCalculate ().ToString ();


		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
		Time.timeScale = 0;
	}
	
	IEnumerator gameCrashed()
	{


		
		yield return new WaitForSeconds (1.5f);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId);
        if (Application.loadedLevelName != "FreeMode") 
		{
            t.pause();
        } 
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<Image> ().sprite = crashed;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();


		Time.timeScale = 0;



	}

	/// <summary>
	/// Adds 1000 to the stored score and saves it. A stored 0 gives 1000, and a stored 2500 gives
	/// 3500.
	/// </summary>
	int ScoreCalculate()
	{
		int Maxscore = 1000;
		if (PlayerPrefs.GetInt ("Score") == 0)
		{
			Maxscore = 1000;
		} 
		else 
		{
			Maxscore = 1000 + PlayerPrefs.GetInt ("Score");
		}
		PlayerPrefs.SetInt ("Score" , Maxscore);
		return Maxscore;

	}
	
	
	//**************************** Mission Dialouge ******************************//
	public void HideCarControls()
	{
		foreach(GameObject go in BtnCarControls)
		{
			go.SetActive(false);
		}
	}
	
	public void ShowCarControls()
	{
		foreach(GameObject go in BtnCarControls)
		{
			go.SetActive(true);
		}
	}
	
	/// <summary>
	/// Only the first three UiItems entries are toggled, so the array needs at least three.
	/// </summary>
	void HideUiItems()
	{
		for (int i = 0; i<3; i++) 
		{
			UiItems[i].SetActive(false);
		}
	}

	void ShowUiItems()
	{
		for (int i=0; i<3; i++) 
		{
			UiItems[i].SetActive(true);
		}
	}

	void HideControlsUi()
	{
		foreach(GameObject go in ControlsUi)
		{
			go.SetActive(false);
		}
	}
	/// <summary>
	/// Mission 1 keeps whatever sprite the dialog already has, while missions 2 to 5 show
	/// Missions[n-1]. Case 2 leaves isPaused as it is, and any other number does nothing.
	/// </summary>
	public void ShowDialoge(int missionNumber)
	{
		switch (missionNumber) 
		{
			case 1:
				isPaused = true;
				
				MissionDialoug.SetActive(true);
				Time.timeScale=0;
				HideCarControls();
				HideSteering();
				HideUiItems();

				Pausebutton.SetActive(false);
				break;
			
			case 2:
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[1];
				HideSteering();
				HideCarControls();
				HideUiItems();
				Pausebutton.SetActive(false);
				Time.timeScale=0;
				break;
			case 3:
				isPaused = true;
				
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[2];
				Time.timeScale=0;
				HideCarControls();
				HideSteering();
				HideUiItems();
				
				Pausebutton.SetActive(false);
				break;

			case 4:
				isPaused = true;
				
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[3];
				Time.timeScale=0;
				HideCarControls();
				HideSteering();
				HideUiItems();
				
				Pausebutton.SetActive(false);
				break;
			case 5:
				isPaused = true;
				
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[4];
				Time.timeScale=0;
				HideCarControls();
				HideSteering();
				HideUiItems();
				
				Pausebutton.SetActive(false);
				break;
		}
	}

    public void OnRestartClick()
    {
        this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        // timeScale is global and survives scene loads, so it is reset before reloading. The
        // reloaded Start freezes it again behind the mission dialog.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnResumeClick()
    {
        ShowSteering();
        ShowCarControls();
        ShowUiItems();
        this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        Pausebutton.SetActive(true);
        PauseDialoge.SetActive(false);
        Time.timeScale = 1;
        isPaused = false;
    }

    public void OnMenuClick()
    {
        // Static flag left set for the menu scene to read after the load.
        FromReturn = true;
		this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        RateUS();
        Time.timeScale = 1;

        Application.LoadLevel(0);
    }

    public void OnNextClick()
    {
		this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        // Advances the stored CurrentLevel and loads the next scene index. That scene's Start sets
        // the time state itself.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void OkBtnClick()
    {
		isPaused = false;
        Pausebutton.SetActive(true);
        this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        Time.timeScale = 1 ;

        MissionDialoug.SetActive(false);

        ShowSteering();
        ShowUiItems();
        ShowCarControls();
    }
    /// <summary>
    /// Closes the dialog opened by Fuelup and undoes its freeze and control hiding. Fuelup leaves
    /// UiItems visible, so they are not shown again here.
    /// </summary>
    public void OkBtnFeul()
    {
        FeulDialoug.SetActive(false);
        Time.timeScale = 1;
        ShowCarControls();
        ShowSteering();

    }
    /// <summary>
    /// OnResumeClick reverses each step here.
    /// </summary>
    public void PauseBtnClick()
    {
		HideSteering();
		HideUiItems();
		HideCarControls();
		
		this.GetComponent<AudioSource>().PlayOneShot(TouchSound);
        PauseDialoge.SetActive(true);
        Time.timeScale = 0;
        isPaused = true;
    }

    /// <summary>
    /// Loads and shows the pause-return interstitial in the same call, then marks the return for
    /// the menu scene.
    /// </summary>
    public void ShowAdMenuPause()
    {
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn);
        MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn);
		
        FromReturn = true;
    }
    public void ShowAdRestartPause()
    {
		Debug.Log ("Pause Restart adddd");
		MoPubAds.showAd(MoPubAds._interstitialOnPauseRestart);
    }
}

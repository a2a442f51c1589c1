/*
 * Runs the canvas menus and in-level HUD as a singleton. At wake it switches every panel on so
 * GameObject.Find can cache them by name, then hides all but the main menu while a splash
 * countdown keeps the scene fader up. Button clicks are routed by GameObject name through
 * FncBtnPress, which moves between panels and calls ScManager, AdsManager and PlayerWeapons. Each
 * frame Update counts down the mission clock while TimeStop is clear, eases the level scrollbar
 * and watches Escape. Count holds the score, and LevelHandler thresholds decide wins.
 * Time.timeScale is the shared pause switch, restored to 1 only when neither the pause nor the
 * quit panel is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class UiManager : GenericSingleton<UiManager>
{
	#region Private Fields

	//Panels
	private GameObject pnl_MainMenu;
	private GameObject pnl_SelectWeapon;
	private GameObject pnl_SelectLevel;
	private GameObject pnl_Quit;
	private GameObject pnl_Pause;
	private GameObject pnl_Mission;
	private GameObject pnl_GameOver;
	private GameObject pnl_Timer;
	private GameObject pnl_Hud;
	private GameObject pnl_MissionObjective;
	private GameObject pnl_SceneFader;
	private GameObject LockImage;
	private GameObject UnLockImage;


	/// <summary>
	/// Counts down from SplashScreenLifeTime in CustomTimer and is clamped to 0 at the end, so the
	/// splash finishes only once.
	/// </summary>
	private float splashScreenTime;
	[HideInInspector]
	public float loadingSpeed;

	private float PreviousMissionTime;
	private int levelid;

	#endregion
	#region Public Fields
	public GameObject FPSWeapon;
	public GameObject btn_SelectWeapon;
	public GameObject FPSPlayer;
	public GameObject ControlFreakcanvas;
	public GameObject pnl_ShowScore;
	public GameObject pnl_McScore;
	public GameObject TargetCamera;
	public GameObject pnl_levelNumber;
	public GameObject pnl_ShowBullets;
	public GameObject pnl_MissHit;
	


	[HideInInspector]
	public GameObject GunSelection;


	[HideInInspector]
	public Button btn_Gunback;
	//Texts
	public Text txtRewardVal;
	public Text txtHeadShotsVal;
	public Text txtTotalRewardVal;
	public Text txtMcScore;
	public Text txtlevelNumber;
	public TMP_Text textlevel;
	public TMP_Text txtBrownNumber;
	public TMP_Text txtGaryNumber;
	public TMP_Text txtGoldenNumber;
	public TMP_Text txtPointNumber;

  
    public TMP_Text txtScore;
	public TMP_Text txtShowScore;
	public TMP_Text txtShowRemaminglevels;
	public TMP_Text txtMissionTime;
	public TMP_Text txtShowBullet;

	public Image GoldenStarImage;
	public Image BrownStarImage;
	public Image GraystarImage;
    

    //Audios

    private AudioSource[] audioArray;
	/// <summary>
	/// AudioSources on this object are used by index: 0 for menu music, 1 for glass breaks and 2
	/// for wood hits. This array must hold at least one clip, because FnGlassSound always indexes
	/// it.
	/// </summary>
	public AudioClip[] GlassBrokenSound;
	public AudioClip WoodSound;
	/// <summary>
	/// Holds the clip most recently chosen by FnGlassSound.
	/// </summary>
	private AudioClip shootclip;

	//Vector
	public Vector3 pnl_MissHitStartPosition;

	#endregion
	#region Serilize Field


	[SerializeField]
	private Slider levelSlider;
	private Transform levelHoldersTransform; 

	#endregion

	#region Mission Vars

	/// <summary>
	/// Remaining seconds of the current level. FnTimeReset loads it from
	/// ScManager.TotalMissionTime, and MissionTime subtracts Time.deltaTime, so a timeScale of 0
	/// freezes it.
	/// </summary>
	public float missionTime;
	/// <summary>
	/// Copied into splashScreenTime in Awake. Changing it afterwards does not affect a countdown
	/// that is already running.
	/// </summary>
	public float SplashScreenLifeTime = 3f;
	[HideInInspector]
	public float GunMoveSpeed = 4f;
	/// <summary>
	/// Lerp factor per second for the level scrollbar. At 1 and 60 fps, each frame covers about
	/// 1/60 of the remaining distance, so the motion slows as it nears the end.
	/// </summary>
	public float LevelSliderSpeed = 1f;
	private float ResetSpeed = 30f;
	#endregion
	/// <summary>
	/// While false, Update runs the mission countdown. It starts true so the clock does not run in
	/// the menus.
	/// </summary>
	public bool TimeStop = true;



	int CurrentWeaponID;
	bool IsGunReset;
	bool IsGunNext;
	bool IsGunBack;
	public bool IsShowScore;
	[HideInInspector]
	public int SelectCurrentWeaponId;
	int ButtonPress;
	int CurrentLeveliD;
	public Transform button;
	/// <summary>
	/// Reused as the return value of ConvertToWatchTime.
	/// </summary>
	string strWatchTime = "00:00";
	bool IsPaused;
	/// <summary>
	/// Score of the current level. FnScoreCount adds to it, restarts and FnGameStart zero it, and
	/// the win checks compare it with LevelHandler thresholds.
	/// </summary>
	public int Count;
	#region
	/// <summary>
	/// One-based level number, set in FnMissionObjectiveText and shown by FnUpdateScore.
	/// </summary>
	private int ShowlevelId;
	#endregion

	public GameObject BtnScrollBarGameObject;

	/// <summary>
	/// Set by the slide buttons. Update keeps easing the scrollbar while a flag is set, and each
	/// step clears the opposite flag.
	/// </summary>
	public bool CanSliderMoveRight;
	public bool CanSliderMoveLeft;

    private float curPlayerHealth;
	private float totalPlayerHealth;
	private int buttonId;

	#region Awake Methods
	/// <summary>
	/// Order matters. pnl_MissHit's position comes from the inspector reference before GetPanels
	/// re-finds it. Panels are switched on before the Find calls, because GameObject.Find skips
	/// inactive objects, and only then are they hidden again except the main menu.
	/// </summary>
	void Awake()
	{
        pnl_MissHitStartPosition = pnl_MissHit.transform.position;
        audioArray = GetComponents<AudioSource>();
		// Menu music starts at wake; FnGameStart stops it when a level begins.
		FnUiSoundPlay (true);
		AwakeEnableAllChildObjects();
		FnGetObjects ();
		GetPanels();
		FnStartGamePanels();
		FnActivateControlFreak (false);
		splashScreenTime = SplashScreenLifeTime;
	}

	void Start()
    {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void Update()
	{
		if (!TimeStop) {
			MissionTime ();
		}

       

		if (IsGunReset) {
			FnResetGunPos ();
		}

		if (IsGunNext) {
			FnselectNextGun ();
		}

		if (IsGunBack) {
			FnSelectBackGun ();
		}

      

		// Runs every frame, so Escape toggles the quit panel even during play; time stops while it
		// is open.
		Quitting ();
		
		if (CanSliderMoveRight) {
			FnLevelSelectionSlider (true, false);
		}

		if (CanSliderMoveLeft) {
			FnLevelSelectionSlider (false, true);
		}

		// Runs on scaled deltaTime, so the splash countdown halts while Escape or a pause holds
		// timeScale at 0.
		CustomTimer ();
	}

       

	/// <summary>
	/// Losing focus freezes time and silences the menu music; regaining it resumes time unless
	/// the quit or pause panel is open, and restarts the music only when no level is running.
	/// </summary>
	void OnApplicationFocus(bool hasFocus){
		IsPaused = !hasFocus;
		if (IsPaused) {
			Time.timeScale = 0;
			FnUiSoundPlay (false);
		} else {
			Time.timeScale = pnl_Quit.activeInHierarchy || pnl_Pause.activeInHierarchy ? 0 : 1;
			if (!ScManager.Instance.IsLevelStarted) {
				FnUiSoundPlay (true);
			}
		}
	}

	/// <summary>
	/// Same handling as OnApplicationFocus, with pauseStatus taking the place of !hasFocus.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		IsPaused = pauseStatus;
		if (IsPaused) {
			Time.timeScale = 0;
			FnUiSoundPlay (false);
		} else {
			Time.timeScale = pnl_Quit.activeInHierarchy || pnl_Pause.activeInHierarchy ? 0 : 1;
			if (!ScManager.Instance.IsLevelStarted) {
				FnUiSoundPlay (true);
			}
		}
	}

	#endregion

	#region Panels

	/// <summary>
	/// Turns on the canvas, its first child and every panel beneath it, so the later
	/// GameObject.Find lookups can reach them.
	/// </summary>
	void AwakeEnableAllChildObjects(){
		GetComponent<Canvas>().enabled = true;
		transform.GetChild (0).gameObject.SetActive (true);
		EnableAllChildPanels (true);

	}

	/// <summary>
	/// Toggles each direct child of the first child. Once found, the scene fader is forced on
	/// whatever isOn is, so callers that need it hidden switch it off afterwards.
	/// </summary>
	void EnableAllChildPanels(bool isOn){
		for (int i = 0; i < transform.GetChild (0).childCount; i++) {
			transform.GetChild (0).GetChild (i).gameObject.SetActive (isOn);
		}
		// pnl_SceneFader is still null on the first call from Awake, because GetPanels has not run
		// yet.
		if (pnl_SceneFader) {
			pnl_SceneFader.SetActive (true);
		}
	}

	 /// <summary>
	 /// Lookups use exact object names and return null for anything inactive or missing. The last
	 /// four assignments replace the values set in the inspector.
	 /// </summary>
	 void GetPanels(){
		pnl_MainMenu = GameObject.Find ("Pnl_MainMenu");
		pnl_SelectWeapon = GameObject.Find ("Pnl_SelectWeapon");
		pnl_SelectLevel = GameObject.Find ("Pnl_SelectLevel");
		pnl_Quit = GameObject.Find ("Pnl_Quit");
		pnl_SceneFader = GameObject.Find ("Pnl_SceneFader");
		pnl_MissionObjective = GameObject.Find ("Pnl_MissionObjective");
		pnl_Pause = GameObject.Find ("Pnl_Pause");
		pnl_Mission = GameObject.Find ("Pnl_Mission");
		pnl_GameOver = GameObject.Find ("Pnl_GameOver");
		pnl_Timer = GameObject.Find ("Pnl_Timer");
		pnl_Hud = GameObject.Find ("Pnl_Hud");
		pnl_ShowScore = GameObject.Find ("Pnl_ShowScore");
		pnl_McScore = GameObject.Find ("Pnl_MCScore");
		pnl_ShowBullets = GameObject.Find ("Pnl_ShowBullets");
		pnl_MissHit = GameObject.Find ("Pnl_MissHit");
	}
		

	/// <summary>
	/// The fader stays on after this call because EnableAllChildPanels forces it on.
	/// </summary>
	void FnStartGamePanels(){
		EnableAllChildPanels (false);
		pnl_MainMenu.SetActive (true);
	}

	void FnDisableAllPanels(){
		EnableAllChildPanels (false);
		pnl_SceneFader.SetActive (false);
	}
	void FnGetObjects(){
		BtnScrollBarGameObject = GameObject.Find ("BtnScrollbarHorizontal");
	}
	#endregion

	#region Buttons Press  
	/// <summary>
	/// Dispatches on the clicked button's GameObject name, so a renamed button matches no case and
	/// does nothing.
	/// </summary>
	public void FncBtnPress(Button btn)
	{
		switch (btn.name)
		{

			case "Btn_Play":
				IsGunReset = true;
				// The reset flag stays set for 0.2 s until FnIsReset clears it.
				Invoke ("FnIsReset", .2f);
				FPSWeapon.GetComponent<PlayerWeapons>().FncRemoveAllWeaponsAndAmmo ();
				AdsManager.Instance.FncShowAdmobInterstitial ();
				ShowPnlSelectLevel (true);
				break;

			case "W1_M1911":
				// The chained assignment stores the same slot number in
				// PlayerWeapons.currentWeapon and SelectCurrentWeaponId. The weapon cases map to
				// slots 2, 6, 3, 5 and 7.
				SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 2;
				break;

			case "W2_M4":
				SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 6;
				break;

			case "W3_Shotgun":
				SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 3;
				break;

			case "W4_Ak47":
				SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 5;
				break;
			case "W5_Sniper":
				SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 7;
				break;

			case "Btn_GunNext":
				IsGunReset = false;
				IsGunNext = true;
				IsGunBack = false;

				break;

			case "Btn_GunBack":
				IsGunNext = false;
				IsGunBack = true;

				break;

			case "Btn_MainMenu":
				FnStartGamePanels ();
				// Hides the fader that FnStartGamePanels left on.
				pnl_SceneFader.SetActive (false);
				break;

			case "Btn_SelectWeapon":
				pnl_SelectLevel.SetActive(false);
				break;
			//Select Level
			case "Btn_SelectMenu":
				FnStartGamePanels ();
				pnl_SceneFader.SetActive (false);
				break;

			case "Btn_RightSlide":
				CanSliderMoveRight = true;
				CanSliderMoveLeft = false;
				break;

			case "Btn_LeftSlide":
				CanSliderMoveLeft = true;
				CanSliderMoveRight = false;
				break;

			// Undoes FnPasueMenu: controls come back on, panels close, gameplay sound replaces
			// menu music, the player is unfrozen and reloading is allowed again.
			case "Btn_Resume":
				FnActivateControlFreak(true);
				FnDisableAllPanels();
				FnUiSoundPlay (false);
				ScManager.Instance.FnGamePlaySound (true);
				pnl_Hud.SetActive(true);
				// Pause stopped time, so resume must restore timeScale to 1 explicitly.
				Time.timeScale = 1;
				ScManager.Instance.FnFreazedPlayer(false);
				ScManager.Instance.CanReload = true;
				break;

			// Restarts from the pause menu. The timer is refilled and the score zeroed and redrawn
			// before ScManager restarts, with time running again.
			case "Btn_PRestart":
				AdsManager.Instance.FncShowAdmobInterstitial ();
				FnActivateControlFreak(true);
				FnUiSoundPlay (false);
				FnDisableAllPanels();
				FnTimeReset();
				Count = 0;
				FnUpdateScore();
				Time.timeScale = 1;
				ScManager.Instance.FnPauseRestart();
				break;

			// Mutes the current weapon's effects source and disables the player's NavMeshAgent
			// before returning to the menu. FnLevelBtnPress unmutes the source on the next level
			// pick.
			case "Btn_PMainMenu":
				AdsManager.Instance.FncShowAdmobInterstitial ();
				FPSWeapon.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent.otherfx.mute = true;
				FnStartGamePanels ();
				pnl_SceneFader.SetActive (false);
				Time.timeScale = 1;
				ScManager.Instance.MenuRestart ();
				FPSPlayer.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
				ScManager.Instance.FnFreazedPlayer (true);
				ScManager.Instance.FnEnemiesDiactivation ();
				break;

			case "Btn_Exit":
				pnl_Quit.SetActive(true);
				break;

			case "Btn_QuitYes":
				Application.Quit();
				break;

			case "Btn_QuitNo":
				// Closing the quit dialog resumes time only when the pause panel is not also open.
				Time.timeScale = pnl_Pause.activeInHierarchy ? 0 : 1;
				AdsManager.Instance.FncShowAdmobInterstitial ();
				pnl_Quit.SetActive(false);
				break;

			case "Btn_MoreGame":
				// Set before opening an external page; the focus and pause callbacks overwrite it
				// later.
				IsPaused = true;
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				break;

			case "Btn_RateUs":
				IsPaused = true;
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.Expert Shooting King: Real target Shooter 3D Free");
				break;

			case "Btn_Menu":
				FnStartGamePanels ();
				pnl_SceneFader.SetActive (false);
				AdsManager.Instance.FncShowAdmobUnity ();
				break;
			// Advances levelSelectedId and raises the saved unlock count when it is below the new
			// id plus one. Example: id 3 with 3 unlocked becomes id 4, 3 < 5 holds, and 4 is
			// saved; a stored 6 is left alone.
			case "Btn_SelectLevel":
				ScManager.Instance.levelSelectedId ++;
				if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") < ScManager.Instance.levelSelectedId + 1) {
					PlayerPrefs.SetInt("TotalLevelsUnlocked",ScManager.Instance.levelSelectedId);
				}
				AdsManager.Instance.FncShowAdmobUnity ();
				ShowPnlSelectLevel(true);
				pnl_Mission.SetActive(false);
				break;

			// Btn_McRestart and Btn_GORestart run the same steps. They reset the timer and score,
			// resume time, clear TimeStop so the countdown runs, and mark the level and mission
			// started before enabling controls.
			case "Btn_McRestart":
				AdsManager.Instance.FncShowAdmobUnity ();
				FnUiSoundPlay (false);
				FnDisableAllPanels();
				FnTimeReset();
				Count = 0;
				FnUpdateScore();
				Time.timeScale = 1;
				TimeStop = false;
				ScManager.Instance.FnGameOverRestart();
				ScManager.Instance.IsLevelStarted = true;
				ScManager.Instance.IsMissionStarted = true;
				FnActivateControlFreak (true);
				break;

			case "Btn_GORestart":
				AdsManager.Instance.FncShowAdmobUnity ();
				FnUiSoundPlay (false);
				FnDisableAllPanels();
				FnTimeReset();
				Count = 0;
				FnUpdateScore();
				Time.timeScale = 1;
				TimeStop = false;
				ScManager.Instance.FnGameOverRestart();
				ScManager.Instance.IsLevelStarted = true;
				ScManager.Instance.IsMissionStarted = true;
				FnActivateControlFreak (true);
				break;

			case "Btn_GoMainMenu":
				AdsManager.Instance.FncShowAdmobUnity ();
				FnStartGamePanels ();
				pnl_SceneFader.SetActive (false);
				ScManager.Instance.FnFreazedPlayer (true);
				ScManager.Instance.FnEnemiesDiactivation ();
				break;

			case "Btn_StartGame":
				// FnGameStart waits half a second before showing the HUD.
				StartCoroutine (FnGameStart ());
				break;

			case "Btn_Test1": //For Test 
				break;
			case "Btn_Test2":
				break;
			case "Btn_Facebook":
				FacebookIntegration.Instance.OpenFacebook();
               
                break;
		}
	}

	#endregion

	#region Additional Functions Layer

	/// <summary>
	/// Only lowers the stored value; no zero check or display update happens here.
	/// </summary>
	public void FncUpdatePlayerHealth(float damage)
	{
		curPlayerHealth -= damage;
	}

	/// <summary>
	/// Does nothing for a button that is not interactable. For an interactable one, it stops the
	/// countdown, selects the level by its ButtonIdHandler id, fills the objective panel, refills
	/// the timer and hides the score and miss panels. Slot 2 is then reselected and weapon effects
	/// are unmuted.
	/// </summary>
	public void FnLevelBtnPress(Transform btn)
	{
		if (btn.GetComponent<Button>().interactable) {
			TimeStop = true;
			buttonId = btn.GetComponent<ButtonIdHandler>().ButtonId;
			FnSelectedLevel (buttonId);
			FnMissionObjectiveText (buttonId);
            FnTimeReset();
            pnl_ShowScore.SetActive(false);
            pnl_MissHit.SetActive(false);

            SelectCurrentWeaponId = FPSWeapon.GetComponent<PlayerWeapons>().currentWeapon = 2;
			FPSWeapon.GetComponent<PlayerWeapons> ().CurrentWeaponBehaviorComponent.otherfx.mute = false;
		}
	}

    /// <summary>
    /// Waits 0.5 s of scaled time, then hides the panels, shows the HUD and controls, activates the
    /// player and starts the level in ScManager. It then lets the countdown run, stops menu music
    /// and zeroes the score.
    /// </summary>
    public IEnumerator FnGameStart()
    {
        yield return new WaitForSeconds(0.5f);

        FnDisableAllPanels();
        pnl_Hud.SetActive(true);
        FnActivateControlFreak(true);
        FPSPlayer.gameObject.SetActive(true);
        ScManager.Instance.FncStartLevel();

        TimeStop = false;
        audioArray[0].Stop();
        Count = 0;
        FnUpdateScore();
    }

	public void FnPnlGameOver()
	{
		FnActivateControlFreak (false);
		FnUiSoundPlay (true);
		pnl_GameOver.SetActive(true);
		pnl_Hud.SetActive(false);
	}

	public void FnButtonIntractable()
	{
	}


	/// <summary>
	/// Stops time and the touch controls, shows an interstitial and the pause panel, and swaps
	/// gameplay sound for menu music.
	/// </summary>
	public void FnPasueMenu()
	{
		FnActivateControlFreak (false);
        // The countdown is left running here; timeScale 0 holds the mission time until resume.
        TimeStop = false;
        Time.timeScale = 0;
        AdsManager.Instance.FncShowAdmobInterstitial ();
        pnl_Pause.SetActive (true);
		FnUiSoundPlay (true);
		ScManager.Instance.FnGamePlaySound (false);

    }

	//Restart assets for gameover
	public void FnGORestart()
	{
		// Player health is restored before the mission timer is refilled.
		ResetPlayer ();
		FnTimeReset ();

	}

	/// <summary>
	/// Does not clear TimeStop, so the countdown waits until the caller releases it.
	/// </summary>
	public void FnTimeReset()
	{
		missionTime = ScManager.Instance.TotalMissionTime;
			pnl_Hud.SetActive (true);
	}

	/// <summary>
	/// Acts only while both the mission and the level are started. The label is drawn before the
	/// decrement, so it shows the time at the start of the frame. At zero, setting TimeStop stops
	/// Update from calling this again, so one ending starts. Example: with a pass score of 10,
	/// Count 10 completes the level, while Count 9 clears both started flags and starts game over.
	/// </summary>
	void MissionTime()
	{
		if (ScManager.Instance.IsMissionStarted) {
			if (ScManager.Instance.IsLevelStarted) {
				txtMissionTime.text = ConvertToWatchTime (missionTime);
				if (missionTime > 0) {
					missionTime -= Time.deltaTime;
				} else {
					TimeStop = true;
					if (TimeStop) {
						if (Count >= LevelHandler.instance.LevelPassScore) {
							StartCoroutine (ScManager.Instance.FnGameComplete ());
						} else {
							ScManager.Instance.IsLevelStarted = false;
							ScManager.Instance.IsMissionStarted = false;
							StartCoroutine (ScManager.Instance.FnGameOver (true));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only a passed mission hides the player and shows the mission panel. The kill and headshot
	/// counts go unused here, and the timer label is cleared in both cases.
	/// </summary>
	public void FncMissionComplete(bool isMissionPassed, int totalEnemiesKilled, int totalHeadShots)
	{
		if (isMissionPassed) {
			FnActivateControlFreak (false);
			FPSPlayer.gameObject.SetActive (false);
			pnl_Mission.SetActive (true);
			TimeStop = true;
			pnl_Hud.SetActive (false);
			btn_SelectWeapon.gameObject.SetActive (false);
		} 
		txtMissionTime.text = string.Empty;
	}

	/// <summary>
	/// Truncates to whole seconds and zero-pads both fields. Example: 125.7 gives 2 min 5 s, shown
	/// as 02:05; 605 gives 10:05; zero or negative gives 00:00. Minutes are not capped, so 6000
	/// shows 100:00.
	/// </summary>
	string ConvertToWatchTime(float timeInSeconds){

		if (timeInSeconds > 0) {

			int minutes = (int)timeInSeconds / 60;
			int seconds = (int)timeInSeconds % 60;

			if (minutes >= 10) {
				if (seconds >= 10) {
					strWatchTime = minutes + ":" + seconds;
				} else {
					strWatchTime = minutes + ":" + "0"+seconds;
				}
			}else {
				if (seconds >= 10) {
					strWatchTime = "0"+minutes + ":" + seconds;
				} else {
					strWatchTime = "0"+minutes + ":" + "0"+seconds;
				}
			}
		} else {
			strWatchTime = "00:00";
		}
		return strWatchTime;
	}

   

	public void _Test_button()
	{
		Debug.Log ("Button is pressed");
	}

	/// <summary>
	/// Adds to Count, saves it as HighScore when it beats the stored value (default 0), and redraws
	/// the score. Example: stored 40 and Count 35 plus 10 gives 45, which is saved.
	/// </summary>
	public void FnScoreCount(int AddScore)
	{
		Count += AddScore;
		if (Count > PlayerPrefs.GetInt ("HighScore", 0)) {
			PlayerPrefs.SetInt ("HighScore", Count);
		}
		FnUpdateScore();
	}

    #region Target tutorial handler
    /// <summary>
    /// Shows the mission panel and freezes the countdown like a passed FncMissionComplete, but
    /// leaves the controls and the player alone.
    /// </summary>
    public void fnTargetAchive()
    {
        pnl_Mission.SetActive(true);
        TimeStop = true;
        pnl_Hud.SetActive(false);
        btn_SelectWeapon.gameObject.SetActive(false);
    }
    #endregion

    void CheckLevelStatus(Transform btnTransform, int btnSiblingIndex)
	{
	}



	/// <summary>
	/// Controls audio source 0 only.
	/// </summary>
	public void FnUiSoundPlay(bool Isplay){
		if (Isplay) {
			audioArray [0].Play ();
		} else {
			audioArray [0].Stop ();
		}
	}

	#region Target Winning Condition
	/// <summary>
	/// Schedules the score popup to hide after 2 s, then checks for an early win. With bullets
	/// left, the bar is GoldenPointsScore; with none left, it is LevelPassScore. Either way, the
	/// win fires only while time remains and the level and mission are flagged started. Example:
	/// golden 30, pass 20 and Count 25 does nothing while bullets remain, but wins once they run
	/// out.
	/// </summary>
	public void FnTargetWinCondition()
	{
		StartCoroutine (FnDeactivateShowScorePnl ());
		if (ScManager.Instance.isBulletLeft) {
			if (Count >= LevelHandler.instance.GoldenPointsScore) {
				if (missionTime > 0 && ScManager.Instance.IsLevelStarted && ScManager.Instance.IsMissionStarted) {	
					FnSliderHandler ();
					ScManager.Instance.FnWinSound (true);
					// Clearing IsLevelStarted and setting TimeStop keeps MissionTime from ending
					// the level a second time.
					ScManager.Instance.IsLevelStarted = false;
					TimeStop = true;
					StartCoroutine (ScManager.Instance.FnGameComplete ());
					Count = 0;
				}
			}
		} else if (!ScManager.Instance.isBulletLeft && Count >= LevelHandler.instance.LevelPassScore) {
			if (missionTime > 0 && ScManager.Instance.IsLevelStarted && ScManager.Instance.IsMissionStarted) {
				FnSliderHandler ();
				ScManager.Instance.FnWinSound (true);
				ScManager.Instance.IsLevelStarted = false;
				TimeStop = true;
				StartCoroutine (ScManager.Instance.FnGameComplete ());
				Count = 0;
			}
		}
	}
	#endregion

	//Sounds
	public void FnGlassSound()
	{
		// Integer Random.Range excludes the upper bound, so every index it returns is valid for a
		// non-empty array.
		int soundId = Random.Range (0, GlassBrokenSound.Length);
		shootclip = GlassBrokenSound [soundId];
		audioArray [1].PlayOneShot (shootclip);
	}

	public void FnWoodSound()
	{
		audioArray [2].PlayOneShot (WoodSound);
	}

	public void FnShowBulletsNumber(int AmmoRemaining, int AmmoAmount)
	{
		// Formats the ammo as remaining/total, for example 7/30.
		txtShowBullet.text = AmmoRemaining.ToString () + "/" + AmmoAmount.ToString ();
	}

	/// <summary>
	/// Sets IsShowScore so FnActivateShowPanel will display the popup, then adds the score through
	/// FnScoreCount.
	/// </summary>
	public void FnScoreShow(int Score)
	{
		IsShowScore = true;
		txtShowScore.text = Score.ToString ();
		FnScoreCount (Score);
	}

	public void FnActivateShowPanel()
	{
		if (IsShowScore) {
			pnl_ShowScore.SetActive (true);
		}
	}

	/// <summary>
	/// Starts the crowd sound and shows the miss panel for 1 s of scaled time. It then hides the
	/// panel, moves it back to the position captured in Awake and runs the win check.
	/// </summary>
	public IEnumerator FnHideMissHitPnl()
	{
		
        StartCoroutine(ScManager.Instance.FnPlayCrowdSound(true));
        pnl_MissHit.SetActive (true);
		yield return new WaitForSeconds (1);
        pnl_MissHit.SetActive (false);
        pnl_MissHit.transform.position = pnl_MissHitStartPosition;
        FnTargetWinCondition ();
    }

	/// <summary>
	/// Flags are applied in the order golden, gray, brown, so when several are true the last one
	/// wins; all false leaves the images unchanged.
	/// </summary>
	public void FnActiveStarsImage(bool isGoldenStart, bool isGrayStar, bool isBrownStar)
	{
		if (isGoldenStart) {
			GoldenStarImage.enabled = true;
			BrownStarImage.enabled = false;
			GraystarImage.enabled = false;
		}

		if (isGrayStar) {
			GoldenStarImage.enabled = false;
			BrownStarImage.enabled = false;
			GraystarImage.enabled = true;
		}

		if (isBrownStar) {
			GoldenStarImage.enabled = false;
			BrownStarImage.enabled = true;
			GraystarImage.enabled = false;
		}
			
	}
    #endregion

    #region Quit Via Esc

	/// <summary>
	/// Escape always stops time first. ExitGame restores it only when closing the dialog with no
	/// pause panel open, and opening the dialog leaves time at 0.
	/// </summary>
	void Quitting() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 0;
			ExitGame ();
		}
	}

	void ExitGame()
	{
		if (pnl_Quit.activeInHierarchy) {
			pnl_Quit.SetActive (false);
			Time.timeScale = pnl_Pause.activeInHierarchy ? 0 : 1;
		} else {
			pnl_Quit.SetActive (true);
		}
	}

	/// <summary>
	/// Snaps the level scrollbar fully right when 25 to 49 levels are unlocked. Example: 30 sets
	/// the value to 1, while 50 leaves it where it is.
	/// </summary>
	void ShowPnlSelectLevel(bool isOn)
	{
		pnl_SelectLevel.SetActive (isOn);
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 25 && PlayerPrefs.GetInt ("TotalLevelsUnlocked") < 50) {
			BtnScrollBarGameObject.GetComponent<Scrollbar> ().value = 1;
		}

	}
    #endregion

    void FnSelectedLevel(int lvlid)
	{
		levelid = lvlid;
		ScManager.Instance.FnSelectlevel (levelid);
	}

	void FnselectNextGun()
	{
	}

	void FnSelectBackGun()
	{
    }

	void FnResetGunPos()
	{
	}


	void FnUpdateScore()
	{
		// Shows the score as Count over LevelPassScore, for example 12/20.
		txtlevelNumber.text = "LevelNo " + ShowlevelId;
		txtScore.text = string.Empty + Count + "/" +LevelHandler.instance.LevelPassScore;
	}

	void ResetPlayer(){
		// The chained assignment copies StartHitPoints into the player's hitPoints and both health
		// fields. FncUpdatePlayerHealth(0) then leaves the value unchanged.
		curPlayerHealth = totalPlayerHealth = FPSPlayer.GetComponent<FPSPlayer>().hitPoints = FPSPlayer.GetComponent<FPSPlayer>().StartHitPoints;
		FncUpdatePlayerHealth (0);
	}
	void FnIsReset()
	{
		IsGunReset = false;
	}

    IEnumerator FnDeactivateShowScorePnl()
    {
        // Uses scaled time, so a pause holding timeScale at 0 delays the hide.
        yield return new WaitForSeconds(2);
        pnl_ShowScore.SetActive(false);
    }

    public void FnActivateControlFreak(bool isAcitive)
	{
		if (isAcitive) {
			ControlFreakcanvas.GetComponent<Canvas> ().enabled = true;
		} else {
			ControlFreakcanvas.GetComponent<Canvas> ().enabled = false;
		}
	}

	/// <summary>
	/// Turns the zero-based button id into a one-based level number, so id 0 shows "Level Number :
	/// 1". The brown, golden and gray fields take LevelPassScore, GoldenPointsScore and
	/// GrayPointScore.
	/// </summary>
	void FnMissionObjectiveText(int buttonPress)
	{
		int btnNo = buttonPress + 1;
		textlevel.text = "Level Number : " + btnNo;
		ShowlevelId = btnNo;
		txtBrownNumber.text = string.Empty + LevelHandler.instance.LevelPassScore;
		txtGoldenNumber.text = string.Empty + LevelHandler.instance.GoldenPointsScore;
		txtGaryNumber.text = string.Empty + LevelHandler.instance.GrayPointScore;
		pnl_MissionObjective.SetActive (true);
	}

	/// <summary>
	/// Shows progress as the one-based level over the instantiated level count. Example: id 4 of 10
	/// levels gives 5/10.
	/// </summary>
	void FnSliderHandler()
	{
		int lvlCount = ScManager.Instance.LevelsInstantiate.Length;
		int lvlSelectedId = ScManager.Instance.levelSelectedId + 1;

		levelSlider.maxValue = lvlCount;
		levelSlider.value = lvlSelectedId;
		txtShowRemaminglevels.text = string.Empty + lvlSelectedId + "/" + lvlCount;
	}

	/// <summary>
	/// Each call moves the scrollbar a fraction, Time.deltaTime * LevelSliderSpeed, toward 1
	/// (right) or 0 (left). The flags stay set, so it keeps easing toward the end, and timeScale 0
	/// stops it.
	/// </summary>
	void FnLevelSelectionSlider(bool MoveRight, bool MoveLeft)
	{
		if (MoveRight) {
			CanSliderMoveLeft = false;
			BtnScrollBarGameObject.GetComponent<Scrollbar> ().value = Mathf.Lerp (BtnScrollBarGameObject.GetComponent<Scrollbar> ().value, 1, Time.deltaTime * LevelSliderSpeed);
		}

		if (MoveLeft) {
			CanSliderMoveRight = false;
			BtnScrollBarGameObject.GetComponent<Scrollbar> ().value = Mathf.Lerp (BtnScrollBarGameObject.GetComponent<Scrollbar> ().value, 0, Time.deltaTime * LevelSliderSpeed);
		}
	}

	void CustomTimer()
	{
		// Once the countdown drops below zero it is clamped to 0, so this check fails from then on
		// and GoToNextSceen runs once.
		if(splashScreenTime > 0){
			splashScreenTime -= Time.deltaTime;
			if (splashScreenTime < 0) {
				splashScreenTime = 0;
				GoToNextSceen ();
			}
		}
	}

	void GoToNextSceen()
	{
		// Ends the splash by hiding the fader and showing the main menu.
		pnl_SceneFader.SetActive (false);
		pnl_MainMenu.SetActive (true);
	}

	
}

/*
 * Runs the life of one level. FnSelectlevel destroys any running copy and instantiates a fresh
 * copy of the chosen template; that copy's LevelHandler then supplies the time, bullets, waves and
 * score thresholds. FncStartLevel switches on the waves, the player and the gameplay music.
 * Completion or game over freezes the player and stops the music, then after one second switches
 * the waves off and hands UiManager the result. FnSelectlevel must run before FncStartLevel,
 * because both read LevelHandler.instance.
 */
using System.Collections;
using UnityEngine;

public class ScManager : GenericSingleton<ScManager>
{
	#region Public Fields
	//Levels, indexed by the level button id
	public GameObject[] LevelsInstantiate;
	/// <summary>
	/// Kept so that a restart can instantiate the same level again.
	/// </summary>
	public int levelSelectedId;
	public float TotalMissionTime;
	public bool IsLevelStarted;
	public bool IsMissionStarted;
	public bool CanReload;
	public bool isBulletLeft;
	#endregion

	#region Private Fields
	private GameObject currentLevel;
	//Audios
	private AudioSource[] audioArray;
	#endregion

	#region Awake Methods
	void Awake()
	{
		// Order matters: index 0 is the gameplay sound, 1 the win sound, 2 the crowd sound.
		audioArray = GetComponents<AudioSource>();
	}
	#endregion

	#region Level Handling
	public void FnSelectlevel(int lvlid)
	{
		levelSelectedId = lvlid;
		if (currentLevel) {
			Destroy (currentLevel);
		}
		// The new level's LevelHandler wakes here and becomes LevelHandler.instance.
		currentLevel = Instantiate (LevelsInstantiate [levelSelectedId]);
		TotalMissionTime = LevelHandler.instance.LevelTime;
	}

	public void FncStartLevel()
	{
		IsLevelStarted = true;
		IsMissionStarted = true;
		// A level with zero bullets starts with isBulletLeft false.
		isBulletLeft = LevelHandler.instance.NumberOfBullets > 0;
		CanReload = true;
		LevelHandler.instance.Waves.SetActive (true);
		UiManager.Instance.FnShowBulletsNumber (LevelHandler.instance.NumberOfBullets, LevelHandler.instance.NumberOfBullets);
		FnFreazedPlayer (false);
		FnGamePlaySound (true);
	}

	/// <summary>
	/// Calling this without StartCoroutine runs none of its body, not even the score read.
	/// </summary>
	public IEnumerator FnGameComplete()
	{
		// Read before the first yield: UiManager zeroes Count right after starting this.
		int score = UiManager.Instance.Count;
		FnLevelEnd ();
		// With Level2 (golden 50, gray 35), a score of 40 shows gray, 55 golden and 20 brown.
		bool isGolden = score >= LevelHandler.instance.GoldenPointsScore;
		bool isGray = !isGolden && score >= LevelHandler.instance.GrayPointScore;
		UiManager.Instance.FnActiveStarsImage (isGolden, isGray, !isGolden && !isGray);
		yield return new WaitForSeconds (1);
		FnEnemiesDiactivation ();
		UiManager.Instance.FncMissionComplete (true, 0, 0);
	}

	public IEnumerator FnGameOver(bool isGameOver)
	{
		FnLevelEnd ();
		yield return new WaitForSeconds (1);
		FnEnemiesDiactivation ();
		if (isGameOver) {
			UiManager.Instance.FnPnlGameOver ();
		}
	}

	public void FnGameOverRestart()
	{
		// The restart destroys the running copy and makes a fresh one from the same template.
		FnSelectlevel (levelSelectedId);
		// Resets the player's hit points and the clock.
		UiManager.Instance.FnGORestart ();
		FncStartLevel ();
	}

	public void FnPauseRestart()
	{
		FnGameOverRestart ();
	}

	public void MenuRestart()
	{
		IsLevelStarted = false;
		IsMissionStarted = false;
		FnGamePlaySound (false);
	}

	public void FnEnemiesDiactivation()
	{
		LevelHandler.instance.Waves.SetActive (false);
	}

	public void FnFreazedPlayer(bool isFreazed)
	{
		UiManager.Instance.FPSPlayer.GetComponent<FPSPlayer> ().enabled = !isFreazed;
	}

	void FnLevelEnd()
	{
		IsLevelStarted = false;
		IsMissionStarted = false;
		FnFreazedPlayer (true);
		FnGamePlaySound (false);
	}
	#endregion

	#region Sounds
	public void FnGamePlaySound(bool Isplay)
	{
		FnSoundPlay (0, Isplay);
	}

	public void FnWinSound(bool Isplay)
	{
		FnSoundPlay (1, Isplay);
	}

	/// <summary>
	/// The crowd sound is always stopped two seconds later, whatever Isplay was.
	/// </summary>
	public IEnumerator FnPlayCrowdSound(bool Isplay)
	{
		FnSoundPlay (2, Isplay);
		yield return new WaitForSeconds (2);
		FnSoundPlay (2, false);
	}

	/// <summary>
	/// soundId must be below the number of AudioSources found in Awake, or indexing throws.
	/// </summary>
	void FnSoundPlay(int soundId, bool Isplay)
	{
		if (Isplay) {
			audioArray [soundId].Play ();
		} else {
			audioArray [soundId].Stop ();
		}
	}
	#endregion
}

/*
 * Runs a mission-based level. Start reads the saved mission code from PlayerPrefs, resets the
 * cameras, animals, canvases and 50 gameplay objects, and then switches on the set for that
 * mission. Each frame, Update keeps the health bar, fuel countdown and score texts current, turns
 * the orbit camera, and walks mission blocks M1 to M11 in order. Each block consumes public flags
 * that have turned false (OnTriggerEnter clears fish, rhino and policeoff), counts them into
 * targets, targets1 and targets2, and on reaching its goal saves the score and next mission code,
 * so the next block runs in the same frame. levelDecsion starts the fail screen once at 0 and the
 * win screen once at 1, and setupToggle must alternate between blocks for each mission's setup to
 * run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Exploder.Utils;
using UnityEngine.Advertisements;

/// <summary>
/// Expects an AudioSource on the same GameObject for the legacy audio property, and arrays at least
/// as long as the loops index: 39 WildAnimal entries, 9 Canvases, 16 targettext entries, 10 Images
/// and StartImages, and 50 gameplayobj entries. A shorter array throws IndexOutOfRangeException in
/// Start or Update.
/// </summary>
public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Set false only in Start, so once the fail branch has run the level stays failed until the
    /// scene starts again.
    /// </summary>
    private bool levelfailed;
	public bool isBusy;
	public Text Screentext;
	public Text CongLevelscore;
	public Text LevelscorePause;
	public Text pauseTotalscoretext;
	public Text faillevelscoretext;
	public Text CongTotalscore;
	public Text Failtotalscore;

    /// <summary>
    /// Counter texts per mission: M1 uses 0 and 1, M2 uses 2 and 3, M4 uses 4, M5 uses 5, M6 uses 6
    /// to 8, M7 uses 9 to 11, M8 uses 12 to 14 and M10 uses 15. Start enables all 16.
    /// </summary>
    public Text[] targettext;
    public static int score = 0;
	public Alignment scoreAlignment;
	
	public bool EnableScoreText;
	public float rightOffset;
	public float bottomOffset;
	public bool EnableBonuses;
	public string BonusesName = "Coins";
	public static int bonuses = 0;
	public bool EnableBonusesPicture = false;
	public Texture2D BonusesPicture;
	public Alignment bonusesAlignment;
	public bool EnableTransferToNextLevelByScore = false;
	public int NecessaryScore;
	public bool ShowNecessaryScore = false;
	public bool DeleteScoreAfterLevel = false;
	public bool EnableTransferToNextLevelByBonuses = false;
	public int NecessaryAmountOfBonuses;
	public bool ShowNecessaryAmountOfBonuses = false;
	public bool DeleteBonusesAfterLevel = false;
	bool completed = false;
	
	public bool IncludeZeroLife = false;
	public bool EachLevelTheSameAmountOfLives = false;
	public bool EnableLives = true;
	public bool ShowAmountOfLives = false;
	public int StartAmountOfLives = 3;
	/// <summary>
	/// Loaded from StartAmountOfLives in Start; being static, the value is shared by every
	/// LevelManager and outlives the scene.
	/// </summary>
	public static int lives = 3;
	public Alignment LivesAlignment = Alignment.TopLeft;
	public bool EnableLifePicture = false;
	public Texture2D LifePicture;
	
	/// <summary>
	/// Seconds left in the mission countdown. It starts at the default 0, Start and each mission
	/// intro set it to 150, Update subtracts scaled frame time, and Updatehealths adds to it.
	/// </summary>
	private float timeRemaining;
	/// <summary>
	/// Captured once in Start as 150 and not changed afterwards by this class, so a mission intro
	/// that resets the countdown leaves it as it is.
	/// </summary>
	public float totalTime;
	/// <summary>
	/// Countdown bar whose size is timeRemaining divided by 150, so 75 seconds left shows a
	/// half-full bar.
	/// </summary>
	public Scrollbar fuel;
	/// <summary>
	/// Health bar whose size is PlayerHealth divided by 100; Scrollbar clamps size to 0..1, so
	/// health above 100 shows full and health below 0 shows empty.
	/// </summary>
	public Scrollbar bar;
	// Used solely for calculating how long the level took to complete when victorious
	private float timeConsumed = 0.0f;

    public float timebomb = 50f;

    public float slowtimeallowed;

	public bool EnableHealthPictures = false;
	public Texture2D HealthPicture;
	public Vector2 HealthPictureSize;
	public AudioClip CollectingBonusSound;
	public bool EnableGameObjectInActiveCheckPoint = false;
	
	public string GameObjectName;
	
	public string MenuScene;
	public string[] LevelScenes;
	public string GameOverScene;
	
	    
    /// <summary>
    /// Running total written to the TotalScore preference; UpdateScr keeps it equal to prevScore.
    /// </summary>
    public int scorePoints;
    /// <summary>
    /// Total including points earned this level, read from TotalScore in Start and shown in all
    /// four total-score texts by Setscore.
    /// </summary>
    public int prevScore;
    public int levelScore;

    private string LevelName = string.Empty;
	public int PlayerStartHealth = 100;
	public int PlayerMaxHealth = 100;
    /// <summary>
    /// Static copy of health that Update tests for death and for the low-health warning.
    /// Updatehealth and Updatehealthrs keep it equal to PlayerHealth, but Start's last assignment
    /// sets it to PlayerStartHealth.
    /// </summary>
    public static int playerH;
    public static int playerMH;
    
	public static Transform last_CP;
	public static bool enableGOinCP = false;
	
	public static string GOinCPName;
	
	    
    /// <summary>
    /// Progress counters for the current mission; every mission setup zeroes all three, and each
    /// win check compares them with that mission's goal.
    /// </summary>
    public int targets;
    public int targets1;
    public int targets2;
    public int totaltargets;
    public GameObject target;
    /// <summary>
    /// One panel per mission from M1 to M10; Start hides all ten and shows the current one, and
    /// each Update block shows its own and hides the previous mission's.
    /// </summary>
    public GameObject[] Images;
    
    public GameObject[] StartImages;
    public GameObject OurPlayer;
    /// <summary>
    /// Drives the health bar; Updatehealth and Updatehealthrs change it and copy it into playerH.
    /// </summary>
    public int PlayerHealth;

    public GameObject blodParticles;
    public GameObject BloodParticle;
    /// <summary>
    /// Cam1 is the normal view and Cam2 the orbit camera; Start enables Cam1, the win and fail
    /// screens switch to Cam2, and the mission intros switch back after their wait.
    /// </summary>
    public Camera Cam1;
    public Camera Cam2;
    /// <summary>
    /// Points earned since Start, kept in three copies for the pause, win and fail screens;
    /// UpdateScr grows all three together.
    /// </summary>
    private int pausescore = 0;
    private int congscore = 0;
    private int failscore = 0;

    public AudioClip soundwin;
    public AudioClip soundfail;
    /// <summary>
    /// animalIndex is a field, not a local. Every WildAnimal loop reuses it, so its value after a
    /// loop is always 39.
    /// </summary>
    private int s2, s3, animalIndex, s4;
    /// <summary>
    /// Indices in use: 0 fail screen, 1 win screen, 3 shown from Start, 4 mission intro, 5 low
    /// health or time warning, 6 and 8 the five-second panels from house and house2, and 7 the M11
    /// intro. Start disables 0 to 8.
    /// </summary>
    public Canvas[] Canvases;
    /// <summary>
    /// Start and every mission setup reactivate the first 39 entries, so any animal deactivated
    /// during one mission is back for the next.
    /// </summary>
    public GameObject[] WildAnimal;
	private Rect scoreR = new Rect();
	private string scoreT;
	
	private Rect bonusesR = new Rect();
	private bool onceLoad = false;
	
	
	private Rect livesR = new Rect();
	
	public static string unisc;
	public static string main_menu;
	PlayerController playercon;
    void Awake(){

    }
    /// <summary>
    /// Adds count to the first counter, so a negative count lowers it; Update calls this and its
    /// two siblings with 1 each time it consumes a flag.
    /// </summary>
    public void UpdateTarget(int count)
    {
        targets = targets + count;
    }
    public void UpdateTarget1(int count)
    {
        targets1 = targets1 + count;
    }
    public void UpdateTarget2(int count)
    {
        targets2 = targets2 + count;
    }
    	
	/// <summary>
	/// Subtracts damage, mirrors the result into playerH and rescales the bar; for example 100
	/// health and 30 damage gives 70 and a bar size of 0.7. No lower bound is applied, and once
	/// playerH is 0 or below Update starts the fail sequence.
	/// </summary>
	public void Updatehealth(int damage)
	{
		PlayerHealth = PlayerHealth - damage;
		playerH = PlayerHealth;
		bar.size = PlayerHealth/100.0f;
	}
	
	/// <summary>
	/// Adds seconds to the countdown, not to health, and a negative value shortens it. A total
	/// above 150 makes fuel.size exceed 1, which Scrollbar shows as a full bar until the countdown
	/// drops back under 150.
	/// </summary>
	public void Updatehealths(float seconds)
	{		
		timeRemaining = timeRemaining + seconds;
	}
	
	/// <summary>
	/// Adds amount to health, mirrors it into playerH and rescales the bar. The result is not
	/// capped at PlayerMaxHealth, so 90 plus 20 gives 110 and a bar clamped to full.
	/// </summary>
	public void Updatehealthrs(int amount)
	{ 
        PlayerHealth = PlayerHealth + amount;
        playerH = PlayerHealth;
        bar.size = PlayerHealth / 100.0f;        
	}

    /// <summary>
    /// Outcome code: -1 from Start while playing, 0 once health or time runs out, and 1 for a win;
    /// Update reacts to 0 and to 1 once each. Only Start sets it back to -1.
    /// </summary>
    public int levelDecsion;
    /// <summary>
    /// Mission code M1 to M11, persisted under the Missionrs preference. A code outside that range
    /// matches no branch in Start or Update, so no mission content is switched on.
    /// </summary>
    public string curMissions;
	/// <summary>
	/// Starts false. Each mission's setup in Update runs only when this holds the value the
	/// previous setup left, then inverts it: M1 expects true and leaves false, M2 expects false and
	/// leaves true, and so on. The win branches of M5, M9 and M10 set it directly, so the next
	/// mission still finds the value it expects.
	/// </summary>
	private bool setupToggle;
	/// <summary>
	/// True for two scaled seconds after a win or fail sound starts; waitSeconds sets and clears
	/// it.
	/// </summary>
	private bool soundPlayed;
    public GameObject eatbar;
    public GameObject questSystem;
    /// <summary>
    /// Order matters here. Flags, cameras and bars are set before the saved score is read, and the
    /// shared reset loops run before the mission branches, which then re-enable only the objects
    /// and panels of the saved mission. At most one branch matches, and each starts an intro
    /// coroutine and zeroes the counters.
    /// </summary>
    void Start(){
        levelfailed = false;
        // Initialises Unity Ads before any win or fail can request an ad; the second argument
        // turns test mode off.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Time.timeScale is global and survives scene loads, and the win and fail screens set it
        // to 0, so it is restored here; otherwise the countdown, WaitForSeconds and the orbit
        // camera would stay frozen.
        Time.timeScale = 1f;
        levelDecsion = -1;
        // PlayerPrefs.GetString returns an empty string for a missing key, so a first run stores
        // and uses M1.
        curMissions = PlayerPrefs.GetString("Missionrs");
		if (string.IsNullOrEmpty(curMissions))
		{
			PlayerPrefs.SetString("Missionrs","M1");
			curMissions = PlayerPrefs.GetString("Missionrs");
		}
        // questSystem on, eatbar off and cfpp on is the state every mission setup restores.
        questSystem.SetActive(true);
        eatbar.SetActive(false);
        cfpp.SetActive(true);
        // All flags start true. Update treats a flag that has turned false as one event, counts it
        // or acts on it, and sets it back to true.
        bear = true;
        deer = true;
        rabbit = true;
        horse = true;
        sheep = true;
        fox = true;
        bison= true;
        leapord = true;
        wolf = true;
        rhino = true;
        fish = true;
        policeoff = true;
        Cam1.enabled = true;
        Cam2.enabled = false;
        playercon = FindObjectOfType (typeof(PlayerController)) as PlayerController;

        // timeRemaining is still 0 here, so the countdown bar starts empty until Update rescales
        // it after the countdown is set to 150.
        fuel.size = timeRemaining;
        // This unscaled value is replaced straight away by SetHealth, which sets PlayerHealth
        // divided by 100.
        bar.size = PlayerHealth;
		SetHealth();
		pausescore = 0;
		congscore = 0;
		failscore = 0;
        playerH = PlayerHealth;
        // totalTime is captured from timeRemaining after the countdown is set to 150, so
        // timeConsumed measures the time taken against the full countdown.
        totaltargets = targets;
        timeRemaining = 150f;
        totalTime = timeRemaining;
        Setscore();
        // Overrides the copy made above, so until Updatehealth or Updatehealthrs runs, Update
        // tests PlayerStartHealth rather than PlayerHealth.
        playerH = PlayerStartHealth;
		playerMH = PlayerMaxHealth;
		lives = StartAmountOfLives;
        // GetInt returns 0 when TotalScore has never been saved; the level starts from this total
        // and UpdateScr adds to it.
        prevScore = PlayerPrefs.GetInt("TotalScore");
		scorePoints = prevScore;
        for (animalIndex = 0; animalIndex < 39; animalIndex++)
        {
            WildAnimal[animalIndex].SetActive(true);
        }
        // All nine canvases start hidden; index 3 is re-enabled after the remaining reset loops.
        for (int i = 0; i < 9; i++)
        {
            Canvases[i].enabled = false;

        }
        for (int t1 = 0; t1 < 16; t1++)
        {
            targettext[t1].enabled = true;
        }
        for (int i = 0; i < 10; i++)
        {
            Images[i].SetActive(false);
        }
        for (int i = 0; i < 10; i++)
        {
            StartImages[i].SetActive(false);
        }
        // Every gameplay object starts inactive so each mission branch below can switch on only
        // its own subset.
        for (int i = 0; i < 50; i++) {
            gameplayobj[i].SetActive(false);
        }
        Canvases[3].enabled = true;
        //Missions
		if (curMissions == "M1")
		{
            // M1 switches on gameplay objects 12 to 14 and 18 to 20; the intro coroutine also
            // resets the countdown to 150.
            StartCoroutine(startMission());
            Images[0].SetActive(true);
            StartImages[0].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[12].SetActive(true);
            gameplayobj[13].SetActive(true);
            gameplayobj[14].SetActive(true);
            gameplayobj[18].SetActive(true);
            gameplayobj[19].SetActive(true);
            gameplayobj[20].SetActive(true);
            // The total written here is the value just read, or 0 on a first run, so the key
            // exists from the start; each branch below does the same.
            PlayerPrefs.SetInt("TotalScore", scorePoints);
		}
        if (curMissions == "M2")
        {
            Cam2.enabled = false;
            Cam1.enabled = true;
            StartCoroutine(startMission());
            StartImages[1].SetActive(true);
            Images[1].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[6].SetActive(true);
            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            gameplayobj[27].SetActive(true);
            gameplayobj[28].SetActive(true);
            gameplayobj[29].SetActive(true);
            questSystem.SetActive(true);
            eatbar.SetActive(false);
            cfpp.SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M3 starts with objects 0 and 44; when rhino turns false, Update swaps them for 1, 2 and
        // 46.
        if (curMissions == "M3")
        {
            targettext[4].enabled = true;
            Images[2].SetActive(true);
            StartImages[2].SetActive(true);
            StartCoroutine(startMission());
            gameplayobj[0].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[0].SetActive(true);
            gameplayobj[44].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M4 and M5 share one starting layout: objects 30 to 41 and 47 to 49.
        if (curMissions == "M4")
        {
            StartCoroutine(startMission());
            Images[3].SetActive(true);
            StartImages[3].SetActive(true);
            gameplayobj[30].SetActive(true);
            gameplayobj[31].SetActive(true);
            gameplayobj[32].SetActive(true);
            gameplayobj[33].SetActive(true);
            gameplayobj[34].SetActive(true);
            gameplayobj[35].SetActive(true);
            gameplayobj[36].SetActive(true);
            gameplayobj[37].SetActive(true);
            gameplayobj[38].SetActive(true);
            gameplayobj[39].SetActive(true);
            gameplayobj[40].SetActive(true);
            gameplayobj[41].SetActive(true);
            gameplayobj[47].SetActive(true);
            gameplayobj[48].SetActive(true);
            gameplayobj[49].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M5")
        {
            StartCoroutine(startMission());
            Images[4].SetActive(true);
            StartImages[4].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[47].SetActive(true);
            gameplayobj[48].SetActive(true);
            gameplayobj[49].SetActive(true);
            gameplayobj[30].SetActive(true);
            gameplayobj[31].SetActive(true);
            gameplayobj[32].SetActive(true);
            gameplayobj[33].SetActive(true);
            gameplayobj[34].SetActive(true);
            gameplayobj[35].SetActive(true);
            gameplayobj[36].SetActive(true);
            gameplayobj[37].SetActive(true);
            gameplayobj[38].SetActive(true);
            gameplayobj[39].SetActive(true);
            gameplayobj[40].SetActive(true);
            gameplayobj[41].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M6 switches on objects 9 to 17.
        if (curMissions == "M6")
        {
			StartCoroutine(startMission());
            Images[5].SetActive(true);
            StartImages[5].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[15].SetActive(true);
            gameplayobj[16].SetActive(true);
            gameplayobj[12].SetActive(true);
            gameplayobj[13].SetActive(true);
            gameplayobj[14].SetActive(true);
            gameplayobj[17].SetActive(true);
            gameplayobj[9].SetActive(true);
            gameplayobj[10].SetActive(true);
            gameplayobj[11].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M7 switches on objects 3 to 5 and 21 to 26.
        if (curMissions == "M7")
        {
            StartCoroutine(startMission());
            Images[6].SetActive(true);
            StartImages[6].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[3].SetActive(true);
            gameplayobj[4].SetActive(true);
            gameplayobj[5].SetActive(true);
            gameplayobj[21].SetActive(true);
            gameplayobj[22].SetActive(true);
            gameplayobj[23].SetActive(true);
            gameplayobj[24].SetActive(true);
            gameplayobj[25].SetActive(true);
            gameplayobj[26].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M8 switches on objects 6 to 8, 12 to 14 and 18 to 20.
        if(curMissions=="M8")
        {
            StartCoroutine(startMission());
            Images[7].SetActive(true);
            StartImages[7].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            gameplayobj[18].SetActive(true);
            gameplayobj[19].SetActive(true);
            gameplayobj[12].SetActive(true);
            gameplayobj[13].SetActive(true);
            gameplayobj[14].SetActive(true);
            gameplayobj[20].SetActive(true);
            gameplayobj[6].SetActive(true);
            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M9 and M10 switch on no gameplay objects in their branches here.
        if (curMissions == "M9")
        {
            StartCoroutine(startMission());
            Images[8].SetActive(true);
            StartImages[8].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M10")
        {
            StartCoroutine(startMission());
            Images[9].SetActive(true);
            StartImages[9].SetActive(true);
            targets = 0; targets1 = 0; targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M11")
        {
			// M11 uses its own intro, startM11, and shows no mission panels.
			StartCoroutine(startM11());          
            targets = 0; targets1 = 0; targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
	}
   //Score Func
    public void Setscore()
    {
        // Writes the total to four texts and the level points to three. Start calls this before
        // prevScore is loaded, but Update calls it every frame, so the loaded total shows from the
        // first frame.
        Screentext.text = prevScore.ToString();
		pauseTotalscoretext.text = prevScore.ToString();
		CongTotalscore.text = prevScore.ToString();
		Failtotalscore.text = prevScore.ToString();
		LevelscorePause.text = pausescore.ToString();
		faillevelscoretext.text = failscore.ToString();
		CongLevelscore.text = congscore.ToString();
    }
   public void SetHealth()
    {
        
        // Uses the same scaling as Updatehealth: 45 health gives a bar size of 0.45.
        bar.size = PlayerHealth / 100.0f;
        
    }
    private void MarkLevelCompleted()
	{
		// Records the current level as completed in the level profile and saves the total score;
		// completed then stops Update from starting the win screen again.
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		PlayerPrefs.SetInt("TotalScore",scorePoints);
		
		completed = true;
	}

  public void UpdateScr(int points)
    {
		// Adds points to the three level counters and the running total; with a saved total of
		// 200, two calls with 10 give 220 in the totals and 20 in the level texts. PlayerPrefs
		// receives the new total at the next mission win or MarkLevelCompleted, not here.
		pausescore = pausescore + points;
		congscore = congscore + points;
		failscore = failscore + points;
        prevScore = prevScore + points;
        scorePoints = prevScore;
    }

    private IEnumerator ShowWinScreen()
    {
		// Switches to the orbit camera, waits one scaled second, then shows Canvases[1] and
		// freezes time. With timeScale at 0 the orbit in Update stops too, since it scales by
		// Time.deltaTime.
		Cam1.enabled = false;
		Cam2.enabled = true;
		yield return new WaitForSeconds(1);
	    Canvases[1].enabled = true;
        Time.timeScale = 0f;
    }
    private IEnumerator ShowFailScreen()
    {
		// Works like ShowWinScreen but waits three seconds, shows Canvases[0], and requests an ad
		// after time is frozen.
		Cam1.enabled = false;
		Cam2.enabled = true;
		yield return new WaitForSeconds(3);
        Canvases[0].enabled = true;
        Time.timeScale = 0f;
	    // Ads run only on Android device builds, never in the editor. A ready Unity Ads placement
	    // is shown, and otherwise the LeadBolt alert is loaded; every mission win in Update uses
	    // the same block.
	    if (Application.platform == RuntimePlatform.Android  && !Application.isEditor)
	    {
	    if (Advertisement.isReady ())
	    Advertisement.Show ();
	    else 
	    {
	    LeadBoltWrapper.LoadAlert ();
	    }
	    }
    }

    private void Play_WIN()
    {
        // Stopping first clears whatever the source was playing, so the isPlaying check then lets
        // the win clip start at full volume. waitSeconds is started by name, so it can also be
        // stopped by name.
        audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = soundwin;
            audio.volume = 1.0f;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    private void Play_FAIL()
    {
        // Called from the fail branch in Update, which runs once per level, so the fail clip is
        // not restarted while it plays.
        audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = soundfail;
            audio.volume = 1.0f;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    private IEnumerator waitSeconds()
    {
        // Each call sets the flag for two scaled seconds; when calls overlap, the first call's
        // timeout clears it before the second one's two seconds are up.
        soundPlayed = true;
        yield return new WaitForSeconds(2);
        soundPlayed = false;
    }
    /// <summary>
    /// Mission intro. It starts the mission's 150-second countdown, shows Canvases[4] for 3 scaled
    /// seconds, then restores normal time and the player camera. It does not hide Canvases[4].
    /// </summary>
    private IEnumerator startMission()
    {
        timeRemaining = 150f;
        Canvases[4].enabled = true;
		yield return new WaitForSeconds(3);
        Time.timeScale = 1f;
        Cam2.enabled = false;
        Cam1.enabled = true;

    }
    private IEnumerator house()
    {
        // Shows Canvases[6] for five scaled seconds; if it is called again within that time, the
        // first call's timeout hides the panel early.
        Canvases[6].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[6].enabled = false;
    }
    private IEnumerator house2()
    {
        // Same as house but with Canvases[8]; M4 and M5 start it when policeoff turns false.
        Canvases[8].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[8].enabled = false;
    }
    /// <summary>
    /// M11 intro. Like startMission, but it uses Canvases[7] and hides it again afterwards.
    /// </summary>
    private IEnumerator startM11()
    {
        timeRemaining = 150f;
        Canvases[7].enabled = true;
        yield return new WaitForSeconds(3);
        Cam2.enabled = false;
        Cam1.enabled = true;
        Canvases[7].enabled = false;
        Time.timeScale = 1f;
    }
	/// <summary>
	/// Event flags read by Update; public but hidden in the Inspector, they are set true in Start
	/// and after each consumption. A flag cleared during a mission that does not test it stays
	/// false and is acted on as soon as a mission that tests it runs, for example a deer cleared in
	/// M2 counts at once in M6.
	/// </summary>
	[HideInInspector]
    public bool bear;
	[HideInInspector]
    public bool deer;
	[HideInInspector]
    public bool rabbit;
	[HideInInspector]
    public bool horse;
	[HideInInspector]
    public bool fox;
	[HideInInspector]
    public bool sheep;
	[HideInInspector]
    public bool bison;
	[HideInInspector]
    public bool leapord;
	[HideInInspector]
    public bool wolf;
	[HideInInspector]
    public bool fish;
	[HideInInspector]
    public bool rhino;
	[HideInInspector]
    public bool policeoff;
    public GameObject backgroundeffect;
    public GameObject cfpp;
	
    /// <summary>
    /// Fifty scene objects switched on and off by index in mission-specific sets; Start and every
    /// setup from M2 on clear all 50 first.
    /// </summary>
    public GameObject[] gameplayobj;
    void Update()
    {   
        // Each frame the orbit camera faces the player and circles the player's position about
        // world up at 5 degrees per scaled second, so one lap takes 72 seconds, and it stops while
        // time is frozen.
        if(Cam2.enabled)
        {
            Cam2.transform.LookAt(OurPlayer.transform.position);
            Cam2.transform.RotateAround(OurPlayer.transform.position, Vector3.up, Time.deltaTime * 5.0f);
        }
        	// completed, set by MarkLevelCompleted, makes sure the win coroutine starts only once.
        	if (levelDecsion==1 && !completed)
			{
				StartCoroutine(ShowWinScreen());
				MarkLevelCompleted();
			}
			// levelfailed makes sure the fail coroutine, the fail sound and the ad start only once
			// per level.
			if(levelDecsion==0 && !levelfailed)
			{
				// Play_FAIL starts the sound at once while the fail panel waits three seconds, and
				// levelfailed is set after both calls so neither repeats.
				StartCoroutine(ShowFailScreen());
				Play_FAIL();
                levelfailed = true;
			}
		
        //health bar
		SetHealth ();
        bar.size =  PlayerHealth / 100.0f;
		Setscore ();
		
		// Tests playerH, not PlayerHealth. While it stays at 0 or below, Die is sent every frame
		// and levelDecsion stays 0; a GameObject tagged Player must exist, or the call throws a
		// NullReferenceException.
		if(playerH <= 0)
		{
            GameObject.FindGameObjectWithTag("Player").SendMessage("Die");
            levelDecsion = 0;
        }

		// Health warning: above 15 up to 20 shows Canvases[5], above 20 hides it, and 15 or below
		// leaves it unchanged. With health 18 and 100 seconds left it is shown here, and the time
		// check below keeps it shown because playerH is not above 20.
		if(playerH <= 20 && playerH > 15)
		{
		    Canvases[5].enabled = true;
		}

		else if(playerH > 20)
		{
		    Canvases[5].enabled = false;
		}
		
		if(timeRemaining > 0)
		{
			// Uses scaled time, so the countdown pauses while timeScale is 0. It stops at the
			// first value at or below zero, which may be slightly negative and which the fuel bar
			// shows as empty.
			timeRemaining -= Time.deltaTime;
			fuel.size = timeRemaining/150.0f;
		}
         // With 150 at the start and 40 left this gives 110 seconds; because totalTime stays
         // fixed, time added by Updatehealths makes it smaller or negative.
         timeConsumed = totalTime - timeRemaining;
		// This check shares Canvases[5] with the health warning and runs after it. When more than
		// 15 seconds remain, it hides the canvas only if health does not call for it.
		if(timeRemaining <= 15 && timeRemaining > 10)
		{
			
			Canvases[5].enabled = true;
		}
		else if(timeRemaining > 15 && playerH > 20)
		{
			Canvases[5].enabled = false;
		}

        if (timeRemaining <= 0)
        {
            // Runs every frame once time is up, so the fail branch fires on the next frame.
            // Restoring health or time afterwards does not undo it, since nothing after Start sets
            // levelDecsion back.
            levelDecsion = 0;
        }
        //mission 1
        if (curMissions == "M1")
        {

            // M1 needs one fox and one deer, counted through those flags into targets and
            // targets1. Its setup here expects setupToggle true, which Start leaves false, so on a
            // fresh M1 start only Start's branch sets the mission up.
            StartImages[0].SetActive(true);
            targettext[0].text = targets.ToString();
            targettext[1].text = targets1.ToString();
            // The one-time setup of each mission is gated on setupToggle and flips it, so it runs
            // once on entering the mission and not on later frames.
            if (setupToggle)
            {
                
                gameplayobj[12].SetActive(true);
                gameplayobj[13].SetActive(true);
                gameplayobj[14].SetActive(true);
                gameplayobj[18].SetActive(true);
                gameplayobj[19].SetActive(true);
                gameplayobj[20].SetActive(true);
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = false;
            }
            if (!fox)
            {

                UpdateTarget(1);
                fox = true;
            }
            if (!deer)
            {
                UpdateTarget1(1);
                deer = true;
            }
            // On the win the saved mission becomes M2 and curMissions is re-read, so the M2 block
            // below runs in this same frame and performs M2's setup, including a new 150-second
            // intro.
            if (curMissions == "M1" && targets >= 1 && targets1 >= 1)
            {
               
                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M2");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        /*********************************/
        // Mission 2
        //
        /********************************/
        if (curMissions == "M2")
        {

            // M2 hides M1's panels, counts horses into targets and wolves into targets1, and wins
            // at two of each.
            Images[1].SetActive(true);
            Images[0].SetActive(false);
            StartImages[0].SetActive(false);
            StartImages[1].SetActive(true);
            targettext[2].text = targets.ToString();
            targettext[3].text = targets1.ToString();
            // This setup expects setupToggle false. It clears all 50 objects, reactivates every
            // animal, restarts the intro, zeroes the counters and switches on objects 6 to 8 and
            // 27 to 29.
            if (!setupToggle)
            {
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }

                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                gameplayobj[6].SetActive(true);
                gameplayobj[7].SetActive(true);
                gameplayobj[8].SetActive(true);
                gameplayobj[27].SetActive(true);
                gameplayobj[28].SetActive(true);
                gameplayobj[29].SetActive(true);
                setupToggle = true;

            }
            if (!horse)
            {

                UpdateTarget(1);
                horse = true;

            }
            if (!wolf)
            {
                UpdateTarget1(1);
                wolf = true;
            }
            if (curMissions == "M2" && targets >= 2 && targets1 >= 2)
            {
                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                Play_WIN();
                PlayerPrefs.SetString("Missionrs", "M3");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        /*********************************/
        // Mission 3
        //
        /********************************/
        if (curMissions == "M3")
        {

            // M3 has no counter: a layer-25 trigger clears rhino and swaps the scene objects, and
            // a layer-26 trigger clears policeoff and wins. The win tests only policeoff, so the
            // code does not require the rhino step first.
            Images[2].SetActive(true);
            Images[1].SetActive(false);
            StartImages[2].SetActive(true);
            StartImages[1].SetActive(false);
            if (setupToggle)
            {
                StartCoroutine(startMission());
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                gameplayobj[0].SetActive(true);
                gameplayobj[44].SetActive(true);

                setupToggle = false;
            }

            if (!rhino)
            {
                // Each new entry into a layer-25 trigger clears rhino again and repeats the swap
                // and the house panel.
                StartCoroutine(house());
                gameplayobj[44].SetActive(false);
                gameplayobj[0].SetActive(false);
                gameplayobj[1].SetActive(true);
                gameplayobj[2].SetActive(true);
                gameplayobj[46].SetActive(true);
                rhino = true;
            }

            if (curMissions == "M3" && (!policeoff))
            {

                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }

                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M4");
                curMissions = PlayerPrefs.GetString("Missionrs");
                // Resetting policeoff before the M4 block runs in this frame keeps that block from
                // counting this same entry as its first target.
                policeoff = true;
            }
        }
        /*********************************/
        // Mission 4
        //
        /********************************/
        if (curMissions == "M4")
        {
            // M4 counts office visits: each cleared policeoff adds one to targets, and two win. A
            // cleared fish switches to the fishing layout, and each office visit switches back.
            targettext[4].text = targets.ToString();
            Images[3].SetActive(true);
            Images[2].SetActive(false);
            StartImages[3].SetActive(true);
            StartImages[2].SetActive(false);
            if (!setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                gameplayobj[30].SetActive(true);
                gameplayobj[31].SetActive(true);
                gameplayobj[32].SetActive(true);
                gameplayobj[33].SetActive(true);
                gameplayobj[34].SetActive(true);
                gameplayobj[35].SetActive(true);
                gameplayobj[36].SetActive(true);
                gameplayobj[37].SetActive(true);
                gameplayobj[38].SetActive(true);
                gameplayobj[39].SetActive(true);
                gameplayobj[40].SetActive(true);
                gameplayobj[41].SetActive(true);
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = true;
            }
            if (!fish)
            {
                // The fish step clears all 50 objects and turns on 2, 43, 46 and 47 to 49, leaving
                // 30 to 41 off until the office step restores them.
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                StartCoroutine(house());
                gameplayobj[2].SetActive(true);
                gameplayobj[46].SetActive(true);
                gameplayobj[43].SetActive(true);
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                fish = true;
            }

            if (!policeoff)
            {
                UpdateTarget(1);
                StartCoroutine(house2());
                gameplayobj[30].SetActive(true);
                gameplayobj[31].SetActive(true);
                gameplayobj[32].SetActive(true);
                gameplayobj[33].SetActive(true);
                gameplayobj[34].SetActive(true);
                gameplayobj[35].SetActive(true);
                gameplayobj[36].SetActive(true);
                gameplayobj[37].SetActive(true);
                gameplayobj[38].SetActive(true);
                gameplayobj[39].SetActive(true);
                gameplayobj[40].SetActive(true);
                gameplayobj[41].SetActive(true);
                gameplayobj[2].SetActive(false);
                gameplayobj[46].SetActive(false);
                gameplayobj[43].SetActive(false);
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                policeoff = true;
            }
            // Only office visits count, so two clears of policeoff win M4 whether or not a fish
            // step happened between them.
            if (curMissions == "M4" && targets >= 2)
            {


                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M5");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        /*********************************/
        // Mission 5
        //
        /********************************/
        if (curMissions == "M5")
        {
            // M5 repeats M4's fishing and office loop but needs four office visits, shown in
            // targettext 5.
            targettext[5].text = targets.ToString();
            Images[4].SetActive(true);
            Images[3].SetActive(false);
            StartImages[4].SetActive(true);
            StartImages[3].SetActive(false);
            if (setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                gameplayobj[30].SetActive(true);
                gameplayobj[31].SetActive(true);
                gameplayobj[32].SetActive(true);
                gameplayobj[33].SetActive(true);
                gameplayobj[34].SetActive(true);
                gameplayobj[35].SetActive(true);
                gameplayobj[36].SetActive(true);
                gameplayobj[37].SetActive(true);
                gameplayobj[38].SetActive(true);
                gameplayobj[39].SetActive(true);
                gameplayobj[40].SetActive(true);
                gameplayobj[41].SetActive(true);
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = false;
            }
            if (!fish)
            {
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                StartCoroutine(house());
                gameplayobj[2].SetActive(true);
                gameplayobj[46].SetActive(true);
                gameplayobj[43].SetActive(true);
                gameplayobj[30].SetActive(false);
                gameplayobj[31].SetActive(false);
                gameplayobj[32].SetActive(false);
                gameplayobj[33].SetActive(false);
                gameplayobj[34].SetActive(false);
                gameplayobj[35].SetActive(false);
                gameplayobj[36].SetActive(false);
                gameplayobj[37].SetActive(false);
                gameplayobj[38].SetActive(false);
                gameplayobj[39].SetActive(false);
                gameplayobj[40].SetActive(false);
                gameplayobj[41].SetActive(false);
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                fish = true;
            }
            if (!policeoff)
            {

                UpdateTarget(1);
                StartCoroutine(house2());
                gameplayobj[2].SetActive(false);
                gameplayobj[46].SetActive(false);
                gameplayobj[43].SetActive(false);
                gameplayobj[30].SetActive(true);
                gameplayobj[31].SetActive(true);
                gameplayobj[32].SetActive(true);
                gameplayobj[33].SetActive(true);
                gameplayobj[34].SetActive(true);
                gameplayobj[35].SetActive(true);
                gameplayobj[36].SetActive(true);
                gameplayobj[37].SetActive(true);
                gameplayobj[38].SetActive(true);
                gameplayobj[39].SetActive(true);
                gameplayobj[40].SetActive(true);
                gameplayobj[41].SetActive(true);
                gameplayobj[47].SetActive(true);
                gameplayobj[48].SetActive(true);
                gameplayobj[49].SetActive(true);
                policeoff = true;
            }
            // On the win, objects 47 to 49 are switched off before M6's setup in this same frame
            // clears all 50.
            if (curMissions == "M5" && targets >= 4)
            {

                gameplayobj[47].SetActive(false);
                gameplayobj[48].SetActive(false);
                gameplayobj[49].SetActive(false);
                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M6");
                curMissions = PlayerPrefs.GetString("Missionrs");
                // M5's setup left setupToggle false and M6's setup expects true, so it is set here
                // before the M6 block runs in this frame.
                setupToggle = true;
            }
        }
        /*********************************/
        // Mission 6
        //
        /********************************/
        if (curMissions == "M6")
        {
            // M6 counts one bison, one deer and one sheep into the three counters, shown in
            // targettext 6 to 8.
            targettext[6].text = targets.ToString();
            targettext[7].text = targets1.ToString();
            targettext[8].text = targets2.ToString();
            Images[5].SetActive(true);
            Images[4].SetActive(false);
            StartImages[5].SetActive(true);
            StartImages[4].SetActive(false);
            if (setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                gameplayobj[15].SetActive(true);
                gameplayobj[16].SetActive(true);
                gameplayobj[12].SetActive(true);
                gameplayobj[13].SetActive(true);
                gameplayobj[14].SetActive(true);
                gameplayobj[17].SetActive(true);
                gameplayobj[9].SetActive(true);
                gameplayobj[10].SetActive(true);
                gameplayobj[11].SetActive(true);
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = false;
            }
            if (!bison)
            {

                UpdateTarget(1);
                bison = true;
            }

            if (!deer)
            {
                UpdateTarget1(1);
                deer = true;
            }
            if (!sheep)
            {
                UpdateTarget2(1);
                sheep = true;
            }
            if (curMissions == "M6" && targets >= 1 && targets1 >= 1 && targets2 >= 1)
            {
                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M7");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        /*********************************/
        // Mission 7
        //
        /********************************/
        if (curMissions == "M7")
        {
            // M7 needs two each of rabbit, leapord and bear, shown in targettext 9 to 11.
            targettext[9].text = targets.ToString();
            targettext[10].text = targets1.ToString();
            targettext[11].text = targets2.ToString();
            Images[6].SetActive(true);
            Images[5].SetActive(false);
            StartImages[6].SetActive(true);
            StartImages[5].SetActive(false);
            if (!setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                gameplayobj[3].SetActive(true);
                gameplayobj[4].SetActive(true);
                gameplayobj[5].SetActive(true);
                gameplayobj[21].SetActive(true);
                gameplayobj[22].SetActive(true);
                gameplayobj[23].SetActive(true);
                gameplayobj[24].SetActive(true);
                gameplayobj[25].SetActive(true);
                gameplayobj[26].SetActive(true);
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = true;
            }
            if (!rabbit)
            {

                UpdateTarget(1);
                rabbit = true;
            }
            if (!leapord)
            {
                UpdateTarget1(1);
                leapord = true;
            }
            if (!bear)
            {
                UpdateTarget2(1);
                bear = true;
            }

            if (curMissions == "M7" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {


                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M8");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }

        }

        /*********************************/
        // Mission 8
        //
        /********************************/
        if (curMissions == "M8")
        {
            // M8 needs two each of fox, wolf and horse, shown in targettext 12 to 14.
            targettext[12].text = targets.ToString();
            targettext[13].text = targets1.ToString();
            targettext[14].text = targets2.ToString();
            Images[7].SetActive(true);
            Images[6].SetActive(false);
            StartImages[7].SetActive(true);
            StartImages[6].SetActive(false);
            if (setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                gameplayobj[18].SetActive(true);
                gameplayobj[19].SetActive(true);
                gameplayobj[12].SetActive(true);
                gameplayobj[13].SetActive(true);
                gameplayobj[14].SetActive(true);
                gameplayobj[20].SetActive(true);
                gameplayobj[6].SetActive(true);
                gameplayobj[7].SetActive(true);
                gameplayobj[8].SetActive(true);
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                setupToggle = false;
            }

            if (!fox)
            {

                UpdateTarget(1);
                fox = true;
            }
            if (!wolf)
            {
                UpdateTarget1(1);
                wolf = true;
            }
            if (!horse)
            {
                UpdateTarget2(1);
                horse = true;
            }
            if (curMissions == "M8" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {


                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M9");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }

        /*********************************/
        // Mission 9
        //
        /********************************/
        if (curMissions == "M9")
        {
            // M9 has no counter: after setup turns on objects 2 and 46, a layer-25 trigger entry
            // wins. rhino is not set back to true in this block.
            Images[8].SetActive(true);
            Images[7].SetActive(false);
            StartImages[8].SetActive(true);
            StartImages[7].SetActive(false);
            if (!setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                eatbar.SetActive(false);
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                gameplayobj[2].SetActive(true);
                gameplayobj[46].SetActive(true);
                setupToggle = true;
            }

            if (curMissions == "M9" && (!rhino))
            {

                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }

                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M10");
                curMissions = PlayerPrefs.GetString("Missionrs");
                // M9's setup left setupToggle true and M10's expects false, so it is set here
                // before the M10 block runs in this frame.
                setupToggle = false;

            }
        }

        /*********************************/
        // Mission 10
        //
        /********************************/
        if (curMissions == "M10")
        {
            // M10 counts bears into targets and wins at three.
            targettext[15].text = targets.ToString();
            Images[9].SetActive(true);
            Images[8].SetActive(false);
            StartImages[9].SetActive(true);
            StartImages[8].SetActive(false);
            if (!setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                StartCoroutine(startMission());
                targets = 0; targets1 = 0; targets2 = 0;
                eatbar.SetActive(false);
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                setupToggle = true;
            }

            if (!bear)
            {

                UpdateTarget(1);
                bear = true;
            }

            if (curMissions == "M10" && targets >= 3)
            {


                if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                {
                    if (Advertisement.isReady())
                        Advertisement.Show();
                    else
                    {
                        LeadBoltWrapper.LoadAlert();
                    }
                }
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M11");
                curMissions = PlayerPrefs.GetString("Missionrs");
                // M10's setup left setupToggle true and M11's expects false, so it is set here
                // before the M11 block runs in this frame.
                setupToggle = false;
            }
        }

        /*********************************/
        // Mission 11
        //
        /********************************/
        if (curMissions == "M11")
        {
            // M11 is the last block: it hides M10's panels and runs its setup through startM11,
            // but it has no goal or next mission here.
            Images[9].SetActive(false);
            StartImages[9].SetActive(false);
            if (!setupToggle)
            {
                for (animalIndex = 0; animalIndex < 39; animalIndex++)
                {
                    WildAnimal[animalIndex].SetActive(true);
                }
                StartCoroutine(startM11());
                targets = 0; targets1 = 0; targets2 = 0;
                eatbar.SetActive(false);
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                for (int i = 0; i < 50; i++)
                {
                    gameplayobj[i].SetActive(false);
                }
                setupToggle = true;
            }
        }
    }
    /// <summary>
    /// Entering a trigger whose object is on layer 24, 25 or 26 clears fish, rhino or policeoff,
    /// and the active mission block in Update consumes the flag on its next run. As with any
    /// trigger message, at least one of the two colliders involved needs a Rigidbody.
    /// </summary>
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == 24)//fishing
        {
             fish = false;

        }
        if (collision.gameObject.layer == 25)//rhino
        {
             rhino = false;
        }
        if (collision.gameObject.layer == 26)//police office
        {
            Debug.Log("home");
             policeoff = false;
        }
	}
    
    public void BonusCollected()
    {
        // Replaces the clip on the shared AudioSource, so a win or fail sound still playing is cut
        // off by the bonus sound.
        audio.clip = CollectingBonusSound;		
		audio.Play();
    }
    
    }
	
    /// <summary>
    /// Screen corner stored by scoreAlignment, bonusesAlignment and LivesAlignment; it is declared
    /// outside LevelManager, so other code can name it without the class prefix.
    /// </summary>
    public enum Alignment
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

/*
 * Runs one level scene: Start shows the help dialog on first launch or enables the joysticks,
 * loads the sounds, builds a game timer and three IMGUI dialogs whose button events call handlers
 * here, and then slides a label in and out with iTween, whose callbacks f1 and f2 resume play and
 * start the timer. Update casts a ray from hcamera under the mouse and sends clicks on world-space
 * buttons to the same handlers. SetGameOverWithCrash ends the level as a crash (1), a completion
 * (2) or a time-out (3). It computes a cash score, writes per-level results to PlayerPrefs and
 * fills in the game-over dialogue. Public static flags expose the game state, and OnGUI draws the
 * score and any visible dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlayScript : MonoBehaviour {

    public GameObject pauseButton;
    public GameObject submitScore;
    public GameGUI gameGUI;
    private GameTimer gameTimer;

    private GameObject prefab_timer;
    private GameObject prefab_game_timer;

    /// <summary>
    /// Set true only on the time-out ending (val 3) and cleared in Start.
    /// </summary>
    public static bool tired;
    private GUISkin skin_font;

    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isCrashed;

    /// <summary>
    /// Read by SetGameOverWithCrash to choose the maxcash bonus; this file never changes it.
    /// </summary>
    public static int life = 5;
    private GameObject selectedCar;
    private ArrayList cars_array;
  
    
    private int totalcash;    
    private int totalcoins;
    private int highscore;
    private int level;
    public static bool isGameStarted;


    #region Dialogs
    private GamePauseDialog pauseDialog;
    private GameOverDialog gameOverDialog;
    private ConfirmationExitDialog exitDialog;
    private ConfirmationRestartDialog restartDialog;
    #endregion  

    /// <summary>
    /// Kept apart from isGamePaused: PauseGame and ResumeGame set this flag, while only the pause
    /// and resume handlers set isGamePaused.
    /// </summary>
    public static bool GamePaused = false;

    /// <summary>
    /// Needs gameTimer to exist, so it must run after CreateGameTimer. It resumes the timer but
    /// leaves isGameStarted false until f2 starts counting. totalcash is reloaded from "cash" here,
    /// replacing the "score" value read earlier in Start.
    /// </summary>
    private void ResetGame()
    {
        isGameOver = false;
        isGamePaused = false;
        isCrashed = false;
        totalcash = PlayerPrefs.GetInt("cash", 0);
        totalcoins = 0;
        gameTimer.Resume();
        isGameStarted = false;
    }
    Texture2D bg_transparent;
    public GameObject joystick;
    public GameObject joystick1;
    public GameObject loading;
    public GameObject GameOverDialogue;

    public Sprite timeup;
    public Sprite crashed;
    public Sprite Completed;
    public GameObject Cashshow;
    public GameObject Timeshow;
    public GameObject Mainmenu;
    public GameObject Restart;
    public GameObject Next;
    public Camera hcamera;
    RaycastHit hit;
    /// <summary>
    /// Hides the banner and preloads the interstitial that the restart paths show later.
    /// </summary>
    void Awake(){
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
    [HideInInspector]
    public static bool StopSteer=false;

    public GameObject leaderBoard;

    public static bool sound = true;
    bool stopSound;

    public GameObject helpDialog;
    public GameObject OkHelp;
    public static bool startgame;
    void Start () {
        // A "first" value of 0 means help has not been seen yet. The key is set to 1 at once and
        // itsFirst is set, so the next block is skipped this run and play waits for the help OK
        // click in Update.
        if(PlayerPrefs.GetInt("first") == 0 )
        {
            if (!itsFirst) {
                PlayerPrefs.SetInt("first", 1);
                itsFirst = true;
            }

            helpDialog.SetActive(true);
            joystick.SetActive(false);
            joystick1.SetActive(false);
            pauseButton.SetActive(false);
        }
        // On later launches the controls and pause button are enabled straight away.
        if (PlayerPrefs.GetInt("first") == 1 && !itsFirst)
        {
            joystick.SetActive(true);
            joystick1.SetActive(true);
            startgame = true;
            pauseButton.SetActive(true);
        }
           
        stopSound = false;
        tired = false;
        sound = true;
        GamePaused = false;
        // The scene build index; level - 4 indexes the per-level tables below.
        level = Application.loadedLevel;
        label = GameObject.Find("Label");

        // The three tables have 20 entries each, one per level, indexed by build index minus 4.
        Level_BestTime = new int[] { 15, 18 ,20,23, 18, 18, 25, 20, 26,19 ,34 ,42,30 ,42 ,42 ,32, 23, 28,44,34  };
        Level_WorstTime = new int[] { 30,30,30, 120, 60, 30, 50, 50, 55,35 , 50,50 , 60, 120, 120, 120 , 60,60 , 120, 120 };
        CoinDelay_Array = new int[] { 10, 10, 10, 10, 10, 17, 20, 17, 18,15 ,23 ,21,20 ,21, 30, 35, 18,20 ,27, 27 };

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        PlayerPrefs.SetFloat("gametime", 2000);
        selectedCar = GameObject.FindGameObjectWithTag("Tractor");
        sound_ignition = (AudioClip)Resources.Load("Sounds/dinoRoar", typeof(AudioClip));
        sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
        sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));

        sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
        sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
        sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
        sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));


        // Adds the AudioSource that every PlayOneShot call in this class plays through.
        gameObject.AddComponent(typeof(AudioSource));
        this.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;

        cars_array = new ArrayList();

        totalcash = PlayerPrefs.GetInt("score", 0);
        totalcoins = 0;
        PlayerPrefs.SetInt("car1", 1);



        // The two template objects get their components by name and are only cloned by CreateTimer
        // and CreateGameTimer. They are deactivated after the clone is made, so the clone stays
        // active.
        prefab_timer = new GameObject("Timer");
        prefab_timer.AddComponent("Timer");

        prefab_game_timer = new GameObject("GameTimer");
        prefab_game_timer.AddComponent("GameTimer");

        // 15*60*1000000 = 900,000,000, which still fits in an int. The value goes to
        // SetTimeDuration as given.
        gameTimer = CreateGameTimer(15*60*1000000);

        prefab_game_timer.SetActive(false);
        prefab_timer.SetActive(false);


        gameGUI = new GameGUI();

        pauseDialog = new GamePauseDialog();
        // Each dialog raises events that are wired to handlers in this class. The restart and exit
        // dialogs hand control back to the pause dialog when the player answers No.
        pauseDialog.Button_Restart_OnClick
            += new GamePauseDialog.OnClickEvent(Button_Restart_OnClick);
        pauseDialog.Button_Resume_OnClick
            += new GamePauseDialog.OnClickEvent(Button_Resume_OnClick);
        pauseDialog.Button_MainMenu_OnClick
            += new GamePauseDialog.OnClickEvent(Button_MainMenu_OnClick);

        exitDialog = new ConfirmationExitDialog();
        exitDialog.Exit_Button_Yes_OnClick
            += new ConfirmationExitDialog.OnClickEvent(Exit_Button_Yes_OnClick);
        exitDialog.Exit_Button_No_OnClick
            += new ConfirmationExitDialog.OnClickEvent(Exit_Button_No_OnClick);

        restartDialog = new ConfirmationRestartDialog();
        restartDialog.Restart_Button_Yes_OnClick
            += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_Yes_OnClick);
        restartDialog.Restart_Button_No_OnClick
            += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_No_OnClick);


        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));


        skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));

        // Must follow CreateGameTimer because ResetGame calls gameTimer.Resume.
        ResetGame();
        this.transform.tag="GamePlay";
        // Slides the label in. When the tween ends, iTween calls f1 on this object, which starts
        // the second slide.
        iTween.MoveTo(label, iTween.Hash("x", Utils.getX(0.2f), "easetype",
            "easeInOutBack", "loopType", "none",
            "oncomplete", "f1", "oncompletetarget", this.gameObject));
        
        // Font size scaled through Utils.getY; OnGUI sets it again through Utils.getX every frame.
        skin_font.label.fontSize = (int)Utils.getY(20);
       
        // This scales the loading image's x from an 800x480 reference layout to the current aspect
        // ratio: it stays on an 800x480 screen and moves outward on a wider one.
        float newPosXLoadimg = loading.transform.localPosition.x * 480f / 800f * Screen.width / Screen.height;
        loading.transform.localPosition = new Vector3(newPosXLoadimg, loading.transform.localPosition.y, loading.transform.localPosition.z);
	}
    /// <summary>
    /// Called when the first label tween finishes. It queues the slide-out after a 2 s delay, which
    /// calls f2. Meanwhile it plays the ignition sound, enables steering and resumes the game, but
    /// the timer only counts from f2.
    /// </summary>
    public void f1(){

        iTween.MoveTo(label, iTween.Hash("x", Utils.getX(2f), "easetype",
            "easeInOutBack", "delay", 2f, "oncomplete", "f2",
       "oncompletetarget", this.gameObject));
        audio.PlayOneShot(sound_ignition);
        Rotation.stopsteer = true;
        ResumeGame();
    }
    /// <summary>
    /// Starts counting elapsed time and sets isGameStarted, which the pause button checks.
    /// </summary>
    void f2()
    {
        gameTimer.StartTime();
        isGameStarted = true;
    }

    /// <summary>
    /// Stores the coin count it is given. A count of at least 1 is needed for the box rewards in a
    /// completion.
    /// </summary>
    void Coin_Tick(int coins)
    {
        totalcoins = coins;
    }


    GameObject label;


    void Audio_Star()
    {
        audio.PlayOneShot(sound_star);
    }

    /// <summary>
    /// Loads the next build index and re-enables controls and audio before leaving.
    /// </summary>
    void Button_Next_OnClick()
    {
        joystick.SetActive(true);
        joystick1.SetActive(true);
        AudioListener.pause = false;
        loading.SetActive(true);

        Play_ButtonClickSound();
      
        Application.LoadLevel(Application.loadedLevel + 1);

    }

    /// <summary>
    /// After game over the scene reloads at once. During play a confirmation dialog replaces the
    /// pause dialog.
    /// </summary>
    void Button_Restart_OnClick()
    {
        
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Play_ButtonClickSound();
        if (isGameOver)
        {
            gameTimer.Pause();
            Application.LoadLevel(Application.loadedLevel);
            pauseButton.SetActive(true);
           
        }
        else
        {
            restartDialog.Show();
            pauseDialog.Hide();
        }
    }

    /// <summary>
    /// Confirmed restart: restores audio, controls and steering, then reloads the current scene.
    /// </summary>
    void Restart_Button_Yes_OnClick()
    {
        AudioListener.pause = false;
        joystick.SetActive(true);
        joystick1.SetActive(true);
        Rotation.stopsteer = true;
        Play_ButtonClickSound();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Cancels the restart and returns to the pause dialog.
    /// </summary>
    void Restart_Button_No_OnClick()
    {
        Play_ButtonClickSound();

        restartDialog.Hide();
        pauseDialog.Show();
    }

    /// <summary>
    /// After game over this leaves for scene 0 at once. Otherwise the exit confirmation is shown in
    /// place of the pause dialog.
    /// </summary>
    void Button_MainMenu_OnClick()
    {
        AudioListener.pause = false;
        Play_ButtonClickSound();
        if (isGameOver)
        {
            loading.SetActive(true);
            
            // -1 keeps the rate-us counter fixed. Any other value counts up, so 2 becomes 3.
            if (PlayerPrefs.GetInt("rateus", 0) != -1)
            {
                PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1); 
            }
            PlayerPrefs.SetInt("ad_flag", 2);
            PlayerPrefs.Save();
            Application.LoadLevel(0);
        }
        else
        {
            exitDialog.Show();
            pauseDialog.Hide();
        }
    }

    /// <summary>
    /// Undoes what the pause handler did: restores joysticks, audio and steering, hides the dialog
    /// and resumes the timer.
    /// </summary>
    void Button_Resume_OnClick()
    {
        joystick.SetActive(true);
        joystick1.SetActive(true);
        
        AudioListener.pause = false;
            Play_ButtonClickSound();
		Rotation.stopsteer = true;
        pauseDialog.Hide();
        isGamePaused = false;
        
        ResumeGame();
    }

    /// <summary>
    /// Ignored until f2 has set isGameStarted, so the intro tween cannot be paused.
    /// </summary>
    void MainMenu_Button_Pause_OnClick()
    {
        if (isGameStarted)
        {
            joystick.SetActive(false);
            joystick1.SetActive(false);
            AudioListener.pause = true;
            Rotation.stopsteer = false;
            Play_ButtonClickSound();
            pauseDialog.Show();
            isGamePaused = true;
            PauseGame();
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Confirmed exit: follows the same path as the game-over main-menu branch, counting rate-us,
    /// setting ad_flag and loading scene 0.
    /// </summary>
    void Exit_Button_Yes_OnClick()
    {
        loading.SetActive(true);
        Play_ButtonClickSound();
        if (PlayerPrefs.GetInt("rateus", 0) != -1)
        {
            PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus",0) + 1);
        }
        PlayerPrefs.SetInt("ad_flag", 2);
        PlayerPrefs.Save();
        Application.LoadLevel(0);
    }

    void Exit_Button_No_OnClick()
    {
        Play_ButtonClickSound();
        
        exitDialog.Hide();
        pauseDialog.Show();
    }

    /// <summary>
    /// PauseGame and ResumeGame mirror each other, toggling the banner, the timer and GamePaused.
    /// </summary>
    void PauseGame()
    {
        MoPubAds.showBanner();
        gameTimer.Pause();
        GamePaused = true;
        StopGameObjects(true);
    }

    void ResumeGame()
    {
       MoPubAds.hideBanner();
        gameTimer.Resume();
        GamePaused = false;
        StopGameObjects(false);
    }

    void StopGameObjects(bool stop)
    {
    }
    void RateUs_Button_Sure_OnClick()
    {
        Play_ButtonClickSound();
    }

    void Button_Continue_OnClick()
    {
        Play_ButtonClickSound();
    }


   /// <summary>
   /// The cash score of the last completion; ten times this value is what gets stored.
   /// </summary>
   int formula;
    int[] Level_BestTime;
    int[] Level_WorstTime;

    int[] CoinDelay_Array;
    GameObject coin;
    /// <summary>
    /// Crash ending: after 0.2 s it shows the crash sprite, enables children 0 and 2 of the
    /// dialogue, moves child 2 and writes the level score into Cashshow.
    /// </summary>
    IEnumerator wait()
    { joystick.SetActive(false);
        joystick1.SetActive(false);
        

        sound = false;
        yield return new WaitForSeconds (0.2f);
		Cashshow.SetActive (true);
		GameOverDialogue.transform.GetChild (0).gameObject.SetActive (true);
		GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);
        GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f, -0.7694632f, -0.01385f);
		GameOverDialogue.GetComponent<SpriteRenderer> ().sprite = crashed;
        Cashshow.GetComponent<TextMesh>().text = collisionEntered.currentLevelScore.ToString();
       
    }
    /// <summary>
    /// val 1 is a crash, 2 a completed level and 3 a time-out. Controls, steering and sound are
    /// shut off and the dialogue is shown before the branch runs.
    /// </summary>
    public void SetGameOverWithCrash(int val)
    {
        AudioListener.pause = false;
        joystick.SetActive(false);
        joystick1.SetActive(false);
        sound = false;
        Rotation.stopsteer = false;
        
        GameOverDialogue.SetActive(true);
        // Elapsed whole seconds. For 75 s it stores "75 sec", mm 1 and ss 15.
        int timesec = gameTimer.GetElapsedTime();
        PlayerPrefs.SetString("time", timesec + " sec");
        PlayerPrefs.SetInt("mm", timesec/60);
        PlayerPrefs.SetInt("ss", timesec%60);
		Handheld.Vibrate ();
        // Grows by 100 per level: build index 5 gives 200.
        int level_reward = ((Application.loadedLevel - 3) * 100);
        // Levels are indexed from scene build index 4, so Level_WorstTime[loadedLevel - 4] is this
        // level's time limit in seconds. Finishing early raises time_bonus: with a 30 s limit and
        // 12 s elapsed, time_bonus = (30 - 12) / 60 * 100 = 30. A run slower than the limit makes
        // time_bonus negative.
        float time_bonus = (((Level_WorstTime[Application.loadedLevel - 4] - timesec) / 60f)) * 100f;
        int cars = PlayerPrefs.GetInt("carscore");

        // Indexed by life - 1, so 5 lives give 100 and 1 life gives 25.
        int[] maxcash = { 25, 50, 100, 100, 100, 100 };

        // The first five levels (build index 4 to 8) get no life bonus. For build index 6 with 20
        // s elapsed and carscore 0: 300 + (int)16.67 = 316.
        if (Application.loadedLevel - 4 <= 4)
        {
            formula = level_reward + (int)time_bonus + cars;
        }
        else
        {
            // With no lives left the smallest bonus, maxcash[0], is used.
            if (life > 0)
            {
                formula = level_reward + (int)time_bonus + maxcash[life - 1] + cars;
            }
            else
            {
                formula = level_reward + (int)time_bonus + maxcash[0] + cars;
            }
        }
        if (val == 1)
        {
            // Crash: sound, camera shake and the delayed dialogue from wait. The level's cash is
            // reset to 0.
            audio.PlayOneShot(sound_crash);
            StopGameObjects(true);

            iTween.ShakeRotation(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f));
            iTween.ShakePosition(gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.5f));
            StartCoroutine("wait");
            isCrashed = true;
            isGameOver = true;

            audio.PlayOneShot(sound_fail);
            
            PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4), 0);
            PlayerPrefs.Save();
        }
        else if (val == 2)
        {
            // Completion: mutes audio, shows the completed sprite and pays out, unlocks levels and
            // awards stars.
            AudioListener.pause = true;
            StopGameObjects(true);
            joystick.SetActive(false);
            joystick1.SetActive(false);

            sound = false;
            GameOverDialogue.GetComponent<SpriteRenderer>().sprite = Completed;
            pauseButton.SetActive(false);
            GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);
            // Only build index 4, the first level, shows child 1. Later levels move child 2 to
            // another spot.
            if (Application.loadedLevel < 5)
            {
                GameOverDialogue.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(0.3846976f, -0.88f, -0.3548065f);
            }
       

          
                // Adds ten times the score to the saved cash, so 316 adds 3160.
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + formula * 10);
			// Unlocks the next level only when it would raise "levels": finishing build index 6
			// (level 3) stores 4 if the value was 3 or less.
			if(PlayerPrefs.GetInt("levels",1) <= Application.loadedLevel - 3){
			PlayerPrefs.SetInt("levels",(Application.loadedLevel - 3) + 1);
			}


            PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4), formula * 10);
            PlayerPrefs.Save();
            isGameOver = true;
            isCrashed = false;
            // The star thresholds are four times the per-level times. For the first level (best
            // 15, worst 30) that gives three_star_time 60 and worst_time 120, and two_star_time =
            // 60 + (120 - 60) / 2 = 90. Times up to 60 earn 3 stars, up to 90 earn 2, and anything
            // slower earns 1.
            int three_star_time = 4 * Level_BestTime[level-4];
            int worst_time = 4 * Level_WorstTime[level - 4]; 
            int two_star_time = three_star_time + (worst_time - three_star_time) / 2;
            // The first completion records its time. After that only a faster run replaces the
            // stored best.
            if (PlayerPrefs.GetInt("time_level" + (Application.loadedLevel - 4), -1) == -1)
            { 
                PlayerPrefs.SetInt("time_level"+(Application.loadedLevel-4),timesec);
                PlayerPrefs.Save();
            }
            if (timesec < PlayerPrefs.GetInt("time_level" + (Application.loadedLevel - 4), 0))
            {
                PlayerPrefs.SetInt("time_level" + (Application.loadedLevel - 4), timesec);
                PlayerPrefs.Save();

            }
            // Sorts the run into three time bands. Each band raises box_level and level_star but
            // never lowers them.
            if (timesec <= three_star_time)
            {
                Cashshow.SetActive(true);
                Cashshow.GetComponent<TextMesh>().text = collisionEntered.currentLevelScore.ToString();
                
                // Box rewards apply only from level index 5 upward and need at least one coin. An
                // upgrade adds the new tier's full amount to the coin total.
                if ((level - 4 >= 5) && PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4), 0) < 3)
                {
                    if (totalcoins >= 1)
                    {
                        PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4), 3);
                        PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4), 300);
                        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 300);

                    }
                }
                
                if(PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4), 0) < 3)
                {
                    
                        PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 3);
                    
            }
            }

            else if ((timesec > three_star_time) && (timesec <= two_star_time))
            {
                Cashshow.SetActive(true);
                Cashshow.GetComponent<TextMesh>().text = collisionEntered.currentLevelScore.ToString();
                
                if (((level - 4 >= 5) && (PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4), 0) < 2)))
                {
                    if (totalcoins >= 1)
                    {
                        PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4), 2);
                        PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4), 200);
                        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);

                    }
                }
                if((PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4), 0) < 2))
                {
                   
                        PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 2);
                   
                }
            }

            else if (timesec > two_star_time)
            {
                Cashshow.SetActive(true);
                Cashshow.GetComponent<TextMesh>().text = collisionEntered.currentLevelScore.ToString();
               
                if (level - 4 >= 5 && PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4), 0) < 1)
                {
                    if (totalcoins >= 1)
                    {
                        PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4), 1);
                        PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4), 100);
                        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100);

                    }
                }
                // The slowest band writes 1 only when the stored star count is below 2, so an
                // earlier 2 or 3 is kept.
                if (PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4), 0) < 2)
                {
                
                        PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 1);
                    
                }
            }
            PlayerPrefs.Save();
		}
        else if (val == 3)
        {
            // Time-out: showTired fills in the dialogue after 2 s, the level's cash is reset to 0,
            // and stopSound keeps sound off from then on.
            tired = true;
            StartCoroutine("showTired");

            StopGameObjects(true);
            joystick.SetActive(false);
            joystick1.SetActive(false);
            stopSound = true;

            PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4), 0);

            isGameOver = true;

            PlayerPrefs.Save();
        }

        PlayerPrefs.Save();

    }

    bool itsFirst;
    int showUnlockDialog;
    bool showHintDialog;
    /// <summary>
    /// Every frame a ray is cast from hcamera through the mouse. On a click the collider it hits is
    /// checked against each world-space button in turn.
    /// </summary>
    void Update()
    {
        Ray inputRay = hcamera.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(inputRay, out hit))
        { if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == Restart)
                {
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                    Button_Restart_OnClick();
                    AudioListener.pause = false;
            }
                // OK only acts while the help dialog is visible. It hides the dialog and enables
                // the controls and pause button, which starts the first run.
                if (hit.collider.gameObject == OkHelp)
                {
                    if(helpDialog.activeSelf)
                    {
                        Play_ButtonClickSound();
                        helpDialog.SetActive(false);
                        joystick.SetActive(true);
                        joystick1.SetActive(true);
                        startgame = true;
                        pauseButton.SetActive(true);
                    }

                }
                if (hit.collider.gameObject == Mainmenu)
                {
                   
                    Button_MainMenu_OnClick();
                }
                if (hit.collider.gameObject == Next)
                {
                    
                    Button_Next_OnClick();
                }
                if (hit.collider.gameObject == leaderBoard)
                {
                    Play_ButtonClickSound();
                    button_Leaderboard();
                }
                // Shows the banner first. The pause itself only happens when
                // MainMenu_Button_Pause_OnClick finds the game started.
                if (hit.collider.gameObject == pauseButton)
                {
                    
                    MoPubAds.showBanner();
                    MainMenu_Button_Pause_OnClick();
                }
            }
            

    }
        // Once a time-out has set stopSound, sound is forced back to false every frame.
        if (stopSound)
        {
            sound = false;
           
        }
}
    void button_Leaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Both factories clone their template and set its duration. The caller owns the returned
    /// component.
    /// </summary>
    Timer CreateTimer(int delay_)
    {
        GameObject cObject = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer _timer_instance = (Timer)cObject.GetComponent("Timer");
        _timer_instance.SetTimeDuration(delay_);

        return _timer_instance;
    }

    GameTimer CreateGameTimer(int delay_)
    {
        GameObject cObject = (GameObject)Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
        GameTimer _timer_instance = (GameTimer)cObject.GetComponent("GameTimer");
        _timer_instance.SetTimeDuration(delay_);
        return _timer_instance;
    }

    /// <summary>
    /// Draws the level score against a fixed 3000, then each visible dialog over a full-screen
    /// translucent texture.
    /// </summary>
    void OnGUI()
    {
        // graphical user interface
        gameGUI.OnGUI();
	
	GUI.skin = skin_font;
            
            skin_font.label.normal.textColor = Color.white;
            skin_font.label.fontSize = (int)Utils.getX(18);
		GUI.Label(new Rect(Utils.getX(101), Utils.getY(52), 250, 300),
                  collisionEntered.currentLevelScore.ToString());
		GUI.Label (new Rect (Utils.getX (130), Utils.getY (52), 200, 100), " / " + 3000);
       
        // Backdrops stack when more than one dialog is shown, because each dialog draws its own.
        GUI.depth=1;
        if (pauseDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0,
                Screen.width, Screen.height), 
                bg_transparent);

            pauseDialog.OnGUI();
        }
        if (exitDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0,
                Screen.width, Screen.height), 
                bg_transparent);

            exitDialog.OnGUI();
        }
        if (restartDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0,
                Screen.width, Screen.height), 
                bg_transparent);

            restartDialog.OnGUI();
        }
    }

    #region Audio Functions
    AudioClip sound_ignition;
    AudioClip sound_win;
    AudioClip sound_fail;
    AudioClip sound_star;
    AudioClip sound_touch;
    AudioClip sound_crash;
    AudioClip sound_coinMixer;
    private void Play_ButtonClickSound()
    {
        audio.PlayOneShot(sound_touch);
    }

    void labelComplete()
    {
        Debug.Log("Now its ready");
    }
    #endregion

    /// <summary>
    /// Time-out dialogue: waits 2 s, shows the time-up sprite, moves children 0 and 2 and Cashshow,
    /// writes the score and hides the pause button.
    /// </summary>
    IEnumerator showTired()
    {
        yield return new WaitForSeconds(2f);
        GameOverDialogue.GetComponent<SpriteRenderer>().sprite = timeup;
        GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
        GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
        GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.071855f,-0.9807389f, - 0.3200848f);
        GameOverDialogue.transform.GetChild(0).transform.localPosition = new Vector3(-0.1878583f, -0.9807382f, -0.3200848f);
        Cashshow.SetActive(true);
        Cashshow.transform.localPosition = new Vector3(0.07701094f, -0.045f, -0.8514812f);
            
        Cashshow.GetComponent<TextMesh>().text = collisionEntered.currentLevelScore.ToString();
        pauseButton.SetActive(false);
    }



}

/*
 * Drives the player character of a side-scrolling runner and keeps its run state. Update runs only
 * while isAllowPlay is set. It checks for a fall below the screen and ramps acceleration from the
 * time StartGame recorded. It also casts two downward rays from the feet to detect landing, jumps
 * on a tap and shows distance-based points. Collisions and triggers with tagged objects start a
 * death animation, freeze or slow the body and schedule OnDest by name. OnDest either spends a
 * life through ContinueLevel or ends the run, writing scores and distances to PlayerPrefs. Static
 * fields expose position, movement delta and mode flags to other scripts.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    /// <summary>
    /// Death paths schedule OnDest and save distance only while this is false. Only
    /// PlayerDeathFromEnemys sets it, after its tag handlers have run, so its first call still
    /// schedules OnDest. ContinueLevelReset and PlayAgain clear it.
    /// </summary>
    private bool isPlayerDiedFromEnemy = false;
    /// <summary>
    /// True from InitTutorialMode until the first tap, which TutorialMode polls every frame while
    /// play is allowed.
    /// </summary>
    private bool isInitTutorialMode = false;	

	/// <summary>
	/// Layer filter for the two foot raycasts in InitRaycasts; only colliders on these layers count
	/// as ground.
	/// </summary>
	public LayerMask whatToHit;

	/// <summary>
	/// Copied from the transform each frame while the player is alive. The raycasts, the score and
	/// the saved distances all read it. Being static, other scripts can read it without a reference
	/// to this component.
	/// </summary>
	[HideInInspector] public static  Vector2 PlayerPos ;
    /// <summary>
    /// Horizontal distance moved since the previous frame. It is updated only after the tutorial is
    /// passed and stays 0 on the first frame after a reset.
    /// </summary>
    [HideInInspector] public static float x_delta;	
    [HideInInspector] public static bool isPlayerDestroyedForPlayer;

    /// <summary>
    /// Infinity in both axes means there is no previous sample yet. Update skips the delta in that
    /// case, so a reset never produces a huge x_delta.
    /// </summary>
    private Vector2 PrevPos = new Vector2 (Mathf.Infinity, Mathf.Infinity);
    [HideInInspector] public bool PlayerAlive = true;
	
	/// <summary>
	/// Set when a jump starts and cleared on landing. JumpHandler refuses a second jump while it is
	/// true, and StartFlyAfterFaithJump ignores ground loss during a real jump.
	/// </summary>
	private bool	isPlayerJump = false;
    /// <summary>
    /// Time.time at which the player fell below the screen. 0 means the out-of-screen timer is not
    /// armed.
    /// </summary>
    private float StartTime = 0f;
	
	/// <summary>
	/// Final points of the run, taken from GetCurrentSessionPoints in EndLevel. The best-score
	/// checks and TotalScore then read it; it is zeroed on replay.
	/// </summary>
	public static int ScoreCount;

	/// <summary>
	/// Offsets from PlayerPos to the foot ray origins. InitRaycasts moves each origin 0.235 inward.
	/// For PlayerPos (10, 0) the left ray starts near (9.993, -0.467) and the front ray near
	/// (10.642, -0.467).
	/// </summary>
	private float LeftLegShiftX =  -0.24213901f;
	private float FrontShiftX =  0.87738097f;
	private float ShiftY =  -0.46684602f;
	
	Animator						anim;
	
	private float LandToRunStartTime = 0f;

    /// <summary>
    /// Player position stored at the start of each ground jump.
    /// </summary>
    private Vector2 StartPointForSideRay;

    public static int AvailableExtraRopeCount;
    public static int ProtectFromEnemyCount;
    public static int AvailableExtraBalloonCount;


    /// <summary>
    /// StartTimeMode and StartEndlessMode always set these two as opposites. They choose which
    /// best-score and distance PlayerPrefs keys are written.
    /// </summary>
    public static bool isStartEndlessMode = false;
    public static bool isStartTimeMode = false;

	/// <summary>
	/// Assigned in the Inspector. Each death handler plays its own source, and RefillIndicator
	/// plays EnergyWave.
	/// </summary>
	public AudioSource SawCuttingDeathSound;
	public AudioSource ElectricityDeathSound;
	public AudioSource SpearDeathSound;
	public AudioSource ThornEnemyDeathSound;
	public AudioSource WaveEnemyDeathSound;
	public AudioSource BonusSound; 
	public AudioSource Laser;
	public AudioSource EnergyWave;

    /// <summary>
    /// Update does nothing at all while this is false. OutOfScreenDestroyPlayer clears it;
    /// ContinueLevelReset, PlayAgain and ResetPlayer set it again.
    /// </summary>
    public static bool isAllowPlay = true;


    #region init Start methods
    /// <summary>
    /// Called by name through Invoke from every death path, after that path's delay. With lives
    /// left it revives the player in place and then decrements the count. For example, with 1 life
    /// the player continues and the count becomes 0, so the next death ends the level.
    /// </summary>
    public void OnDest()
    {
        if (GetPlayerLivesCount() > 0)
        {
            ContinueLevel();
            SetPlayerLivesCount(GetPlayerLivesCount() - 1);
            MainMenu.GetComponent<GameScreenMenuController>().setLiveCount(GetPlayerLivesCount().ToString());
        }
        else
        {
            EndLevel();
        }
    }

    /// <summary>
    /// ScoreCount must be taken first, because the best-score checks and TotalScore compare and add
    /// it. Without MainMenu the UI is skipped, but the total is still added to "Summary Score".
    /// </summary>
    private void EndLevel()
    {
        ScoreCount = GetCurrentSessionPoints();
        if (MainMenu) {
			if (isStartEndlessMode) {

				BestEndlessScoreCount ();
				MainMenu.GetComponent<SetScore> ().setGameOverBestScore (PlayerPrefs.GetInt ("BestEndlessScore").ToString ());
			}

			if (isStartTimeMode) {

				BestTimeScoreCount ();
				MainMenu.GetComponent<SetScore> ().setGameOverBestScore (PlayerPrefs.GetInt ("BestTimeScore").ToString ());
			}
				
            MainMenu.GetComponent<SetScore>().setGameOverScore(ScoreCount.ToString());
            Transform goGameOver = MainMenu.transform.FindChild("GameOverMenuCanvas");
            goGameOver.GetComponent<GameOverAlpha>().alphaOn(true);

            
        }
        TotalScore();
        
    }

    /// <summary>
    /// Revives the player where it died. It clears every death animation, unblocks control and
    /// lifts the body to y 0.2 while keeping x, so distance points carry on. It then restores
    /// physics and pushes the player forward.
    /// </summary>
    private void ContinueLevel()
    {

        MainMenu.GetComponent<GameScreenMenuController>().ResetEntourage();
        AnimatorController("NullAll", true);    

        SetBlockPlayerControlState(false);
        this.transform.position = new Vector2(this.transform.position.x, 0.2f);
        ContinueLevelReset();


        // The impulse must come after ContinueLevelReset, which zeroes the velocity and would
        // otherwise cancel it.
        this.GetComponent<Rigidbody2D>().AddForce(new Vector2(50.0f, 0.0f), ForceMode2D.Impulse);

        // Calls fuelBonnus on the menu controller ten times, against four times per landing in
        // RefillIndicator.
        for (int i = 0; i < 10; i++) {
            MainMenu.GetComponent<GameScreenMenuController>().fuelBonnus();
        }

		// NullAll just put the background legs into the reset state; this switches them straight
		// to the jump state to match the airborne respawn.
		BackgroundLegsAnimator.SetBool("isStartBackgroundLegsJumpAnim", true);
		BackgroundLegsAnimator.SetBool("isResetBackgroundLegs", false);


    }

    /// <summary>
    /// Undoes what the death handlers changed: gravity 0, collider off, trigger on, kinematic on,
    /// and the control, raycast and camera blocks. isPlayerJump is set true, so no ground jump is
    /// possible until a landing clears it.
    /// </summary>
    private void ContinueLevelReset()
    {
        SetPlayerAliveState(true);
        SetPlayerInBlackHoleOutPartState(false);

        // RegulateControlSystem recomputes acceleration from the unchanged start time while fewer
        // than TimeRange seconds have passed, so this value lasts only after that point.
        SetAccelerationCurrent(1.0f);
        SetCeilContactState(false);
        SetPlayerDiedFromEnemyState(false);

        SetColliderState(true);
        SetGravityScale(0.7f);
        SetTriggerState(false);
        SetFixedAngleState(true);
        SetKinematicState(false);
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
        SetTransformRotation(new Vector3(0.0f, 0.0f, 0.0f));
        this.GetComponent<Rigidbody2D>().drag = 0.3f;
        SetOutOfScreenPlayerStartTime(0.0f);
        SetStopMoveCameraState(false);
        SetBlockRaycastState(false);
       
        LowFuelIndicator.GetComponent<LowFuelAnim>().EndAnim();

        PlayerAlive = true;
        isPlayerJump = true;
        isAllowPlay = true;

        VelocityInAir = 0f;
        isBlockMouseButtonDown = false;
        isPlayerOutOfScreen = false;
        isFaithJump = false;

        isBlockPlayerControl = false;
    }


    /// <summary>
    /// Runs next to each scheduled OnDest, so distances are saved at the moment of death and not
    /// after the delay.
    /// </summary>
    private void OverComeDistance()
    {
        LastSessionDistance();
        MaxDistance();
    }

    private void SetPlayerDiedFromEnemyState (bool state) 
    {
        isPlayerDiedFromEnemy = state;
    }

    private bool GetPlayerDiedFromEnemyState() 
    {
        return isPlayerDiedFromEnemy;
    }


    /// <summary>
    /// Entry point for other scripts, taking the tag of what hit the player. Each handler checks
    /// its own tag, so only the matching one acts. The died flag is set last, so the handlers'
    /// guards still see false on the first death.
    /// </summary>
    public void PlayerDeathFromEnemys(string tag) 
    {
        SetPlayerAliveState(false);
       
        EnemyWaveCollision(tag);
        EnemyShipCollision(tag);
        BlackHoleCollision(tag);

        SetPlayerDiedFromEnemyState(true);
    }


    /// <summary>
    /// Unlike the other deaths, this one changes no physics or animation; it only schedules OnDest
    /// after 4.5 s and saves distance.
    /// </summary>
    private void BlackHoleCollision(string tag)
    {
        if (tag == "BlackHole" && !GetPlayerDiedFromEnemyState())
        {
            Invoke("OnDest", 4.5f);
            OverComeDistance();
        }
    }


    /// <summary>
    /// Records the start time of the acceleration ramp. The tutorial overlay is shown only when the
    /// game is not in the main menu.
    /// </summary>
    public void StartGame () 
    {
        StartRegulateControlSystem();
        if (!GameState.isMainMenu())
        {
            InitTutorialMode();
        }
    }


    private bool GetInitTutorialModeState()
    {
        return isInitTutorialMode;
    }


    private void SetInitTutorialModeState(bool state)
    {
        isInitTutorialMode = state;
    }


    /// <summary>
    /// Until the first tap, isTutorialPass stays false, so Update skips the acceleration ramp,
    /// landing handling, taps and x_delta.
    /// </summary>
    private void InitTutorialMode()
    {
        SetInitTutorialModeState(true);
        ShowTutorialImages();
        TutorialPanel.GetComponent<FirstTouchPanel>().SetActiveState(true);
    }


    #region Lives Count Logic
    /// <summary>
    /// No bounds check here. OnDest decrements only when the count is above 0, so it never goes
    /// negative through that path.
    /// </summary>
    public void SetPlayerLivesCount(int count)
    {
        PlayerLivesCount = count;
    }

    public int GetPlayerLivesCount()
    {
        return PlayerLivesCount;
    }
    #endregion

    #endregion

    /// <summary>
    /// The scene must contain an object named "Main menu". Start and many handlers use MainMenu
    /// without a null check.
    /// </summary>
    private void Awake()
    {
		Application.targetFrameRate = 60;
        MainMenu = GameObject.Find("Main menu");
    }


	// Use this for initialization
	void Start () {
		// Must run before the NullAll call below, which uses every animator and object that
		// AnimatorInit caches.
		AnimatorInit ();

		AnimatorController ("NullAll", true);

		isReplayCamera = false;
	    SetFixedAngleState(true);
	    SetPlayerAliveState(true);

        // These child paths must match the UI hierarchy exactly; FindChild returns null for a
        // wrong name, and the next call then fails.
        TutorialPanel = MainMenu.transform.FindChild("MainMenuCanvas").FindChild("TutorialPanel");

        BangIm = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("BangTutorial").FindChild("BangIm");
        SplashIm = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("BangTutorial").FindChild("SplashIm");
        str_bang = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("BangTutorial").FindChild("SplashIm").FindChild("str_bang");

        FlyIm = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("FlyTutorial").FindChild("FlyIm");
        CloudIm = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("FlyTutorial").FindChild("CloudIm");
        str_fly = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("FlyTutorial").FindChild("CloudIm").FindChild("str_fly");

        WrooomIndicator = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("WrooomIndicator");
        LowFuelIndicator = MainMenu.transform.FindChild("ScreenComponentsCanvas_").FindChild("LowFuelIndicator");
	}


    /// <summary>
    /// Asks each tutorial hint to fade in through HintsAlphaChange; HideTutorialImages makes the
    /// same six objects fade out.
    /// </summary>
    private void ShowTutorialImages()
    {
        BangIm.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);
        SplashIm.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);
        str_bang.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);

        FlyIm.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);
        CloudIm.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);
        str_fly.GetComponent<HintsAlphaChange>().SetGrowthAlphaState(true);
    }


    private void HideTutorialImages()
    {
        BangIm.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);
        SplashIm.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);
        str_bang.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);

        FlyIm.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);
        CloudIm.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);
        str_fly.GetComponent<HintsAlphaChange>().SetDecreaseAlphaState(true);
    }

	 
    /// <summary>
    /// Spawns a floating bonus text near the player. Even counter values place it 0.8 left and odd
    /// values 0.8 right, so calls alternate. The counter goes 1 right, 2 left, and so on. At 100
    /// (left) it drops to 0, so the next call is 1 again and the alternation continues. The
    /// parameter hides the static ScoreCount.
    /// </summary>
    public void createPlatformBonus(int ScoreCount)
    {
        Object platformBonus = Resources.Load("PlatformBonusText");
        GameObject go_text = Instantiate(platformBonus) as GameObject;

        ShowAndHidePlatformBonus pb_script = go_text.GetComponent<ShowAndHidePlatformBonus>();

		PlatformBonusTextPosChange++;

        Vector3 play_pos = new Vector3(0,0,0);

		if (PlatformBonusTextPosChange%2 == 0) {
			play_pos = new Vector3 (transform.position.x - 0.8f, transform.position.y + 1.5f, 0f);
		}

		if (PlatformBonusTextPosChange%2 != 0) {
			play_pos = new Vector3 (transform.position.x + 0.8f, transform.position.y + 1.5f, 0f);
		}

		if (PlatformBonusTextPosChange == 100) {
			PlatformBonusTextPosChange = 0;
		}


        pb_script.Init(play_pos, ScoreCount);
    }



	/// <summary>
	/// Caches the child animators and objects by name. Every child must exist under the player.
	/// VzrivInternalExplosion is a separate scene object found by name and hidden in the Inspector.
	/// SawCutting and Fire start inactive.
	/// </summary>
	private void AnimatorInit()
	{
        SawCuttingObj = transform.FindChild("SawCutting");
        SawCuttingAnimator = transform.FindChild("SawCutting").GetComponent("Animator") as Animator;
        SawCuttingObj.gameObject.SetActive(false);

        FlipperMainObj = transform.FindChild("FlipperMain");	
        FlipperMainObjAnimator = transform.FindChild("FlipperMain").GetComponent("Animator") as Animator;

        ForegroundLegs = transform.FindChild("FlipperMain").FindChild("ForegroundLegs");
        ForegroundLegsAnimator = transform.FindChild("FlipperMain").FindChild("ForegroundLegs").GetComponent("Animator") as Animator;	


        BackgroundLegs = transform.FindChild("FlipperMain").FindChild("BackgroundLegs");
        BackgroundLegsAnimator = transform.FindChild("FlipperMain").FindChild("BackgroundLegs").GetComponent("Animator") as Animator;

        Fire = transform.FindChild("Fire");
        Fire.gameObject.SetActive(false);
        FireAnimator = transform.FindChild("Fire").GetComponent("Animator") as Animator;


        ElectricityDeath = transform.FindChild("ElectricityDeath");
        ElectricityDeathAnimator = transform.FindChild("ElectricityDeath").GetComponent("Animator") as Animator;

        SpearDeath = transform.FindChild("SpearDeath");
        SpearDeathAnimator = transform.FindChild("SpearDeath").GetComponent("Animator") as Animator;

        InternalExplosion = transform.FindChild("InternalExlosion");
        VzrivInternalExplosion = GameObject.Find("PlayerInternalExplosionBlow");
        VzrivInternalExplosion.hideFlags = HideFlags.HideInInspector;
        InternalExplosionAnimator = transform.FindChild("InternalExlosion").GetComponent("Animator") as Animator;

        EnemyShipDeath = transform.FindChild("EnemyShipDeath");
        EnemyShipDeathAnimator = transform.FindChild("EnemyShipDeath").GetComponent("Animator") as Animator;
    }

    
    /// <summary>
    /// Dispatches on the animator parameter name. The name is passed straight to SetBool, so it
    /// must match the controller. The checks are independent ifs, and an unknown name does nothing.
    /// Each death animation hides FlipperMainObj and Fire. The saw branch acts only for true.
    /// </summary>
    public void AnimatorController(string AnimName, bool AnimStatus)
	{
        
        if (AnimName == "isStartSawCuttingAnim")
        {
            if(AnimStatus)
            {
                SawCuttingObj.gameObject.SetActive(true);
                SawCuttingAnimator.SetBool(AnimName, true);                
                FlipperMainObj.gameObject.SetActive(false);
                Fire.gameObject.SetActive(false);
            }
        }


        if (AnimName == "isStartForegroundLegsRunAnim")
        {
            ForegroundLegsAnimator.SetBool(AnimName, AnimStatus);
        }

        if (AnimName == "isStartForegroundLegsJumpAnim")
        {
            ForegroundLegsAnimator.SetBool(AnimName, AnimStatus);
        }

        if (AnimName == "isStartBackgroundLegsRunAnim")
        {
            BackgroundLegsAnimator.SetBool(AnimName, AnimStatus);
            // Clears the reset flag so the legs can leave the pose NullAll forces.
            BackgroundLegsAnimator.SetBool("isResetBackgroundLegs", false);
        }
        if (AnimName == "isStartBackgroundLegsJumpAnim")
        {
            BackgroundLegsAnimator.SetBool(AnimName, AnimStatus);
            BackgroundLegsAnimator.SetBool("isResetBackgroundLegs", false);
        }

        if (AnimName == "isFireAnimStart") {

            Fire.gameObject.SetActive(AnimStatus);
            FireAnimator.SetBool(AnimName, AnimStatus);
        }

        if (AnimName == "isStartElectricityDeathAnim") {
            FlipperMainObj.gameObject.SetActive(false);
            Fire.gameObject.SetActive(false);
            ElectricityDeath.gameObject.SetActive(true);
            ElectricityDeathAnimator.SetBool(AnimName, AnimStatus);
        }

        if (AnimName == "isStartSpearDeathAnim") {
            FlipperMainObj.gameObject.SetActive(false);
            Fire.gameObject.SetActive(false);
            SpearDeath.gameObject.SetActive(AnimStatus);
            SpearDeathAnimator.SetBool(AnimName, AnimStatus);
        }

        if (AnimName == "isStartInternalExplosionAnim") {
            FlipperMainObj.gameObject.SetActive(false);
            Fire.gameObject.SetActive(false);
            InternalExplosion.gameObject.SetActive(AnimStatus);
            // VzrivInternalExplosion is not a child, so it is moved to the player each time the
            // explosion starts.
            VzrivInternalExplosion.SetActive(AnimStatus);
            VzrivInternalExplosion.transform.position = this.transform.position;
            InternalExplosionAnimator.SetBool(AnimName, AnimStatus);
        }

        if(AnimName == "isStartEnemyShipDeathAnim")
        {
            FlipperMainObj.gameObject.SetActive(false);
            Fire.gameObject.SetActive(false);
            EnemyShipDeath.gameObject.SetActive(AnimStatus);
            EnemyShipDeathAnimator.SetBool(AnimName, AnimStatus);
        }
            
        if(AnimName == "isStartBlackHoleDeathAnim")
        {
            FlipperMainObjAnimator.SetBool(AnimName, AnimStatus);
        }


        // Restores the normal look after a death or replay. It resets every leg, death and fire
        // parameter, hides each death object and shows FlipperMainObj again. Fire's active state
        // is left as it is, and a false status does nothing.
        if (AnimName == "NullAll") 
        {
            if (AnimStatus) 
            {
                BackgroundLegsAnimator.SetBool("isStartBackgroundLegsJumpAnim", false);
                BackgroundLegsAnimator.SetBool("isStartBackgroundLegsRunAnim", false);
                BackgroundLegsAnimator.SetBool("isResetBackgroundLegs", true);

                ForegroundLegsAnimator.SetBool ("isStartForegroundLegsRunAnim", false);
                ForegroundLegsAnimator.SetBool ("isStartForegroundLegsJumpAnim", false);

                SawCuttingAnimator.SetBool("isStartSawCuttingAnim", false);                
                FlipperMainObj.gameObject.SetActive(true);

                SawCuttingObj.gameObject.SetActive(false);
                

                ElectricityDeath.gameObject.SetActive(false);
                ElectricityDeathAnimator.SetBool("isStartElectricityDeathAnim", false);

                SpearDeath.gameObject.SetActive(false);
                SpearDeathAnimator.SetBool("isStartSpearDeathAnim", false);

                InternalExplosion.gameObject.SetActive(false);
                InternalExplosionAnimator.SetBool("isStartInternalExplosionAnim", false);


                EnemyShipDeath.gameObject.SetActive(false);
                EnemyShipDeathAnimator.SetBool("isStartEnemyShipDeathAnim", false);

                VzrivInternalExplosion.SetActive(false);

                FlipperMainObjAnimator.SetBool("isStartBlackHoleDeathAnim", false);

                FireAnimator.SetBool("isFireAnimStart", false);
            }
        }
    }


    public bool GetAllowPlayState() 
    {
        return isAllowPlay;
    }
    

    private void SetAllowPlayState(bool state) 
    {
        isAllowPlay = state;
    }

    public bool GetPlayerAliveState() 
    {
        return PlayerAlive;
    }

    public void SetPlayerAliveState (bool state) 
    {
        PlayerAlive = state;
    }

    private void InitPlayerAliveState ()
    {
    }

    #region PlayerOutOfScreen Logic
    private bool GetPlayerOutOfScreenState()
    {
        return isPlayerOutOfScreen;
    }

    private void SetPlayerOutOfScreenState (bool state) 
    {
        isPlayerOutOfScreen = state;
    }
    #endregion

    private bool GetBlockAllAnimExceptFatalState() 
    {
        return isBlockAllAnimExceptFatal;
    }


    private void SetBlockAllAnimExceptFatalState (bool state) 
    {
        isBlockAllAnimExceptFatal = state;
    }

    private bool GetBlockRaycastState () 
    {
        return isBlockRaycast;
    }

    private void SetBlockRaycastState(bool state) 
    {
        isBlockRaycast = state;
    }


    private bool GetPlayerJumpState() 
    {
        return isPlayerJump;
    }

    private void SetPlayerJumpState( bool state) 
    {
        isPlayerJump = state;
    }


    private bool GetFaithJumpState() 
    {
        return isFaithJump;
    }

    private void SetFaithJumpState (bool state) 
    {
        isFaithJump = state;
    }


    private bool GetBlockMouseButtonDownState () 
    {
        return isBlockMouseButtonDown;
    }

    private void SetBlockMouseButtonDownState (bool state) 
    {
        isBlockMouseButtonDown = state;
    }

    private float GetOutOfScreenPlayerStartTime () 
    {
        return StartTime;
    }

    private void SetOutOfScreenPlayerStartTime (float time) 
    {
        StartTime = time;
    }


    /// <summary>
    /// Triggers once per fall: below y -6.5, not already flagged and not already dying by control
    /// block. The body becomes kinematic to stop the fall. Tap and raycast blocks stop further
    /// input, and the out-of-screen time is recorded.
    /// </summary>
    private void PlayerBorderChecks () 
    {
        if ((transform.position.y < -6.5f) && (!GetPlayerOutOfScreenState()) && (!GetBlockPlayerControlState()))
        {
            SetPlayerAliveState(false);

            // Skipped after an enemy death, which has already scheduled OnDest.
            if (!GetPlayerDiedFromEnemyState()) 
            {
               Invoke("OnDest", 1.5f);
               OverComeDistance();
            }
            SetKinematicState(true);
            

            SetOutOfScreenPlayerStartTime(Time.time);
            SetBlockMouseButtonDownState(true);
            SetBlockRaycastState(true);
            
            SetPlayerOutOfScreenState(true);
        }
    }

    private bool GetFirstPlayerIterationState () 
    {
        return isFirstPlayerIteration;
    }

    private void SetFirstPlayerIterationState (bool state) 
    {
        isFirstPlayerIteration = state;
    }

    private Vector2 GetFirstPlayerIterationCoord () 
    {
        return FirstPlayerIterationCoord;
    }

    private void SetFirstPlayerIterationCoord (Vector2 Coord) 
    {
        FirstPlayerIterationCoord = Coord;
    }

    /// <summary>
    /// On the first alive frame after a reset, stores the position as the origin that all distance
    /// and points are measured from. It then shows ScoreCount once.
    /// </summary>
    private void FirstPlayerIterationHandler () 
    {
        
        if (!GetFirstPlayerIterationState()) 
        {
            SetFirstPlayerIterationCoord(PlayerPos);
            MainMenu.GetComponent<GameScreenMenuController>().setScoreText_(ScoreCount.ToString());
            SetFirstPlayerIterationState(true);
        }
    }

    #region Regulate Control System
    private float GetRegulateControlSystemTime () 
    {
        return StartRegulateControlSystemTime;
    }

    private void SetRegulateControlSystemTime (float time) 
    {
        StartRegulateControlSystemTime = time;
    }

    private void StartRegulateControlSystem () 
    {
        SetRegulateControlSystemTime(Time.time);
    }

    /// <summary>
    /// Ramp settings: over 600 seconds the acceleration grows linearly from 0.1 to 30.
    /// </summary>
    private float TimeRange = 600f;
    private float AccelerationKoeffMin = 0.1f;
    private float AccelerationKoeffMax = 30.0f;

    private void SetAccelerationCurrent (float cur) 
    {
        AccelerationCurrent = cur;
    }

    private float GetAccelerationCurrent () 
    {
        return AccelerationCurrent;
    }

    /// <summary>
    /// Linear ramp from StartGame's recorded time. After 300 s: 300 × 29.9 / 600 + 0.1 = 15.05. A
    /// start time of 0 means the ramp has not started. Past TimeRange the value stops updating and
    /// keeps the last one computed.
    /// </summary>
    private void RegulateControlSystem () 
    {
        float TimeFromStart = Time.time - GetRegulateControlSystemTime();

        if ((GetRegulateControlSystemTime() != 0) && (TimeFromStart <= TimeRange))
        {
            SetAccelerationCurrent((TimeFromStart) * (AccelerationKoeffMax - AccelerationKoeffMin) / TimeRange + AccelerationKoeffMin);
        }
    }
    #endregion

    private float GetStartJumpTime () {
        return StartJumpTime;
    }

    private void SetStartJumpTime (float time) {
        StartJumpTime = time;
    }

    private float GetEndJumpTime () {
        return EndJumpTime;
    }

    private void SetEndJumpTime (float time) {
        EndJumpTime = time;
    }


    /// <summary>
    /// Stamps the end time every frame. Once more than 0.18 s have passed since a ground jump,
    /// while still jumping and not blocked, it clears StartJumpTime, so the check passes at most
    /// once per jump.
    /// </summary>
    private void StartFlyAnimAfterJump() 
    {
        SetEndJumpTime(Time.time);
        
        if ((GetStartJumpTime() != 0) && ((GetEndJumpTime() - GetStartJumpTime()) > 0.18f) && (GetPlayerJumpState()) && (!GetBlockAllAnimExceptFatalState())) 
        {
            SetStartJumpTime (0f);
        }
    }


    /// <summary>
    /// Called from Update only while the player is alive. Once more than time seconds have passed
    /// since the fall was recorded, it stops all Update processing and disarms the timer.
    /// </summary>
    private void OutOfScreenDestroyPlayer (float time) 
    {
        if ((GetOutOfScreenPlayerStartTime() != 0) && (Time.time - GetOutOfScreenPlayerStartTime() > time))
        {
            SetAllowPlayState(false);
            SetOutOfScreenPlayerStartTime(0f);
            SetPlayerOutOfScreenState(false);
        }
    }

    #region RayCasts Logic
    /// <summary>
    /// Overwrites last frame's hits first, so stale results are not kept when the real casts are
    /// skipped. The real casts run only when raycasts are not blocked and rotation is fixed. Each
    /// one goes 0.6 units straight down through whatToHit. The debug rays show only in the editor's
    /// Scene view.
    /// </summary>
    private void InitRaycasts () 
    {
        LeftLeg = Physics2D.Raycast(new Vector2(0f, 0f), new Vector2(0f, 0f), 0f);
        RightLeg = Physics2D.Raycast(new Vector2(0f, 0f), new Vector2(0f, 0f), 0f);

        if (!GetBlockRaycastState() && GetFixedAngleState())
        {
            LeftLeg = Physics2D.Raycast(new Vector2(PlayerPos.x + LeftLegShiftX + 0.235f, PlayerPos.y + ShiftY), -Vector2.up, 0.6f, whatToHit);
            Debug.DrawRay(new Vector2(PlayerPos.x + LeftLegShiftX + 0.235f, PlayerPos.y + ShiftY), -Vector2.up * 0.6f, Color.green);
            RightLeg = Physics2D.Raycast(new Vector2(PlayerPos.x + FrontShiftX - 0.235f, PlayerPos.y + ShiftY), -Vector2.up, 0.6f, whatToHit);
            Debug.DrawRay(new Vector2(PlayerPos.x + FrontShiftX - 0.235f, PlayerPos.y + ShiftY), -Vector2.up * 0.6f, Color.green);

            if (LeftLeg.collider != null)
            {
                Debug.DrawLine(new Vector2(PlayerPos.x + LeftLegShiftX, PlayerPos.y + ShiftY), LeftLeg.point, Color.red);
            }

            if (RightLeg.collider != null)
            {
                Debug.DrawLine(new Vector2(PlayerPos.x + FrontShiftX, PlayerPos.y + ShiftY), RightLeg.point, Color.red);
            }
        }
    }
    #endregion

    /// <summary>
    /// Rigidbody2D.fixedAngle freezes rotation. The raycasts need it on, because the foot offsets
    /// assume an upright body.
    /// </summary>
    private void SetFixedAngleState (bool state) {
        this.GetComponent<Rigidbody2D>().fixedAngle = state;
    }

    private bool GetFixedAngleState () {
        return this.GetComponent<Rigidbody2D>().fixedAngle;
    }

    private void SetKinematicState (bool state) {
        this.GetComponent<Rigidbody2D>().isKinematic = state;
    }

    private bool GetKinematicState () {
        return this.GetComponent<Rigidbody2D>().isKinematic;
    }

    #region RunOnPlatform Logic
    private void SetLandToRunStartTime (float time) 
    {
        LandToRunStartTime = time;
    }

    private float GetLandToRunStartTime () 
    {
        return LandToRunStartTime;
    }

    private void SetVelocityInAir (float vel) 
    {
        VelocityInAir = vel;
    }

    private float GetVelocityInAir () 
    {
        return VelocityInAir;
    }


    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the fixed-angle test applies only to the right-leg
    /// term. While a leg is above a Platform and the ground is more than 0.5 below the foot, it
    /// stores the absolute horizontal speed as the speed carried into landing. Any hit within 0.03
    /// of the foot counts as standing, whatever its tag. Those steps then repeat every frame while
    /// the player stands.
    /// </summary>
    private void RunOnPlatform() 
    {
        if (((LeftLeg.collider != null) && (LeftLeg.collider.tag == "Platform") || ((RightLeg.collider != null) && (RightLeg.collider.tag == "Platform") && (GetFixedAngleState()))))
        {
            if (((LeftLeg.collider != null) && (Mathf.Abs(LeftLeg.point.y - (PlayerPos.y + ShiftY)) > 0.5f)) || ((RightLeg.collider != null) && (Mathf.Abs(RightLeg.point.y - (PlayerPos.y + ShiftY)) > 0.5f)))
            {
                SetVelocityInAir (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x));
            }
        }

        if (((LeftLeg.collider != null) && (Mathf.Abs(LeftLeg.point.y - (PlayerPos.y + ShiftY)) < 0.03f)) || ((RightLeg.collider != null) && (Mathf.Abs(RightLeg.point.y - (PlayerPos.y + ShiftY)) < 0.03f)))
        {
             RunVelocityHandler();
             RefillIndicator();

             SetFaithJumpState(false);
             SetPlayerJumpState(false);
             StartRunAnim();
             AnimatorController("isFireAnimStart", false);
        }
    }

    /// <summary>
    /// Refills once per landing: fuelBonnus runs four times, and the sound and indicator effects
    /// only on the first pass. StartJetPackButton clears the flag, so the next landing refills
    /// again.
    /// </summary>
    private void RefillIndicator()
    {
        if (!GetRefillIndicatorState())
        {
            for (int i = 0; i < 4; i++) 
            {
                MainMenu.GetComponent<GameScreenMenuController>().fuelBonnus();
                if (i == 0) 
				{
					EnergyWave.Play();
                    MainMenu.GetComponent<GameScreenMenuController>().idicatorGetBonus();
                    WrooomIndicator.GetComponent<WrooomAnim>().StartAnim();
                    LowFuelIndicator.GetComponent<LowFuelAnim>().EndAnim();
                }
            }
            SetRefillIndicatorState(true);
        }
    }

    private void SetRefillIndicatorState(bool state)
    {
        isRefillIndicator = state;
    }

    private bool GetRefillIndicatorState()
    {
        return isRefillIndicator;
    }

    /// <summary>
    /// Sets the run speed from the speed carried into landing. At or below 5.3 it becomes 5.3.
    /// Between 5.3 and 7.5 it is kept, so 6.2 stays 6.2. Above 7.5 it becomes 7.0, so 8 drops to
    /// 7.0. The vertical speed is zeroed.
    /// </summary>
    private void RunVelocityHandler() 
    {
        if ((!GameState.getPaused()) && (!GetBlockPlayerControlState()))
        {
            if (GetVelocityInAir() <= 5.3f) 
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2 (5.3f, 0);
            }

            if ((GetVelocityInAir() > 5.3f) && (GetVelocityInAir() <= 7.5f)) 
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2 (GetVelocityInAir() * 1f, 0);
            }

            if (GetVelocityInAir() > 7.5f) 
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2 (7.0f, 0);
            }
        }
    }

    void StartRunAnim()
	{
		AnimatorController("isStartForegroundLegsRunAnim", true);
		AnimatorController("isStartBackgroundLegsRunAnim", true);
  	}

	/// <summary>
	/// Walking off an edge: no ground under either foot, no real jump and no edge jump already
	/// flagged. It starts the jump animation and the jet fire once; the next landing clears the
	/// flag. This check also runs before the tutorial is passed.
	/// </summary>
	void StartFlyAfterFaithJump ()
	{
		if ((RightLeg.collider == null) && (LeftLeg.collider == null) && (isPlayerJump == false) && (GetFaithJumpState() == false))
        {
			StartJumpAnim();
			StartJetPackButton();
			SetFaithJumpState (true);
		}
	}

    public void SetFireAnim (bool state)
    {
        if (!GetBlockPlayerControlState())
        {
            AnimatorController("isFireAnimStart", true);
        }
    }

	/// <summary>
	/// Clearing the refill flag is what lets the next landing call RefillIndicator again.
	/// </summary>
	private void StartJetPackButton () 
    {
        if (!GetBlockPlayerControlState())
        {
            AnimatorController("isFireAnimStart", true);
        }

        SetRefillIndicatorState(false);
    }

    private void SetStartPointForSideRay (Vector2 point) {
        StartPointForSideRay = point;
    }

    private Vector2 GetStartPointForSideRay () {
        return StartPointForSideRay;
    }


    private void TapScreen() 
    {
        if (Input.GetMouseButtonDown(0))
        {
            JumpHandler();
        }
    }

    /// <summary>
    /// Uses the same 0.03 standing test as RunOnPlatform, so taps in the air are ignored. The
    /// upward force of 2000 uses the default ForceMode2D.Force for one frame. The start time and
    /// jump flag are set last, and the flag blocks repeats until landing.
    /// </summary>
    private void JumpHandler() 
    {
        if ((!GameState.getPaused()) && (!GetPlayerJumpState()))
        {
            if (((LeftLeg.collider != null) && (Mathf.Abs(LeftLeg.point.y - (PlayerPos.y + ShiftY)) < 0.03f)) || ((RightLeg.collider != null) && (Mathf.Abs(RightLeg.point.y - (PlayerPos.y + ShiftY)) < 0.03f)))
            {
                this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2000));
                SetStartPointForSideRay(PlayerPos);
                StartJetPackButton();
                StartJumpAnim();
                SetStartJumpTime (Time.time);
                SetPlayerJumpState(true);
            }
        }
    }


    void StartJumpAnim()
	{  
		AnimatorController("isStartForegroundLegsRunAnim", false);
		AnimatorController("isStartBackgroundLegsRunAnim", false); 
        AnimatorController("isStartBackgroundLegsJumpAnim", true);
        AnimatorController("isStartForegroundLegsJumpAnim", true);
    }
    #endregion

    public Vector2 GetPlayerPos() {
        return PlayerPos;
    }

    private void SetPlayerPos (Vector2 pos) {
        PlayerPos = pos;
    }


    private void SetTransformRotation(Vector3 rot) 
    {
        transform.localEulerAngles = rot;
    }

    /// <summary>
    /// Set by other scripts. While true, the acceleration ramp pauses and AllowTapControlButtons
    /// refuses input.
    /// </summary>
    private bool isBlackHoleOutPart;

    public void SetPlayerInBlackHoleOutPartState(bool state) 
    {
        isBlackHoleOutPart = state;
    }

    public bool GetPlayerInBlackHoleOutPartState() 
    {
        return isBlackHoleOutPart;
    }


    /// <summary>
    /// Order matters here. The border check comes first, so a fall ends the alive steps in that
    /// same frame. PlayerPos is refreshed before the raycasts, and the raycasts run before the
    /// steps that read their hits. TutorialMode runs last, so the tap that passes the tutorial is
    /// not also handled as a jump.
    /// </summary>
    void Update()
    {
        if ((GetAllowPlayState()))
        {
            InitPlayerAliveState();

            PlayerBorderChecks();

            if (GetPlayerAliveState())
            {
                if ((GetTutorialPassState()) && (!GetPlayerInBlackHoleOutPartState()))
                {
                    RegulateControlSystem();

                }

                SetPlayerPos(new Vector2(transform.position.x, transform.position.y));

                FirstPlayerIterationHandler();

                StartFlyAnimAfterJump();

                OutOfScreenDestroyPlayer(0.8f);

                InitRaycasts();

                if (GetTutorialPassState())
                {
                    RunOnPlatform();
                }

                StartFlyAfterFaithJump();
			
                if (GetTutorialPassState ()) 
                {
                    TapScreen();
                }
			
                ShowPoints();

                #region Player Iteration Velocity
                if (GetTutorialPassState ())
                {
                    // Infinity marks the first frame after a reset, so no delta is computed from
                    // it.
                    if ((PrevPos.x == Mathf.Infinity) && (PrevPos.y == Mathf.Infinity))
                    {
                    }
                    else
                    {
                        x_delta = PlayerPos.x - PrevPos.x;
                    }
                    PrevPos = new Vector2(transform.position.x, transform.position.y);
                }
                #endregion
            }

            TutorialMode();
        }
    }



    void ShowPoints() 
    {
        MainMenu.GetComponent<GameScreenMenuController>().setLenText_(GetCurrentSessionPoints().ToString());
    }


    /// <summary>
    /// Distance from the stored origin plus bonus points, truncated toward zero by the int cast.
    /// With origin x -2.25, current x 47.9 and 20 bonus points: 47.9 + 2.25 + 20 = 70.15, giving
    /// 70.
    /// </summary>
    public int GetCurrentSessionPoints() 
    {
        return (int)(PlayerPos.x - GetFirstPlayerIterationCoord().x + GetAdditionalPoints());
    }

    /// <summary>
    /// Bonus points from other scripts accumulate until PlayAgain sets them back to 0.
    /// </summary>
    public void AddAdditionalPoints(int points) {
        AdditionalPoints += points;
    }

    private int GetAdditionalPoints () 
    {
        return AdditionalPoints;
    }

    private void SetAdditionalPoints(int points) 
    {
        AdditionalPoints = points;
    }


    /// <summary>
    /// The first tap while tutorial mode is on passes the tutorial, hides the panel and the hints,
    /// and turns the mode off, so later taps are not caught here.
    /// </summary>
    private void TutorialMode() 
    {
        if (GetInitTutorialModeState())
        {
            if (Input.GetMouseButtonDown(0))
            {
                SetTutorialPassState(true);
                TutorialPanel.GetComponent<FirstTouchPanel>().SetActiveState(false);
                HideTutorialImages();
                SetInitTutorialModeState(false);
            }
        }
    }

    public bool GetTutorialPassState()
    {
        return isTutorialPass;
    }

    private void SetTutorialPassState (bool state)
    {
        isTutorialPass = state;
    }

    /// <summary>
    /// Control buttons work only when control is not blocked, the player is not in the black hole's
    /// out part and the UI is not blocked for pause.
    /// </summary>
    public bool AllowTapControlButtons() 
    {
        if ((!GetBlockPlayerControlState()) && (!GetPlayerInBlackHoleOutPartState()) && (!GetBlockUIWhilePauseState()))
        {
            return true;
        }

        return false;
    }

    public void SetBlockUIWhilePauseState(bool state) 
    {
        isBlockUIWhilePause = state;
    }

    private bool GetBlockUIWhilePauseState() 
    {
        return isBlockUIWhilePause;
    }

    /// <summary>
    /// Thrust grows with acceleration: at 1 the force is (31, 153.5), at 30 it is (60, 255).
    /// Against the ceiling the velocity is set directly. Below 15 the horizontal speed is 7.5 + 0.1
    /// × acceleration, so 10 gives (8.5, 5). From 15 up it is fixed at (9, 5).
    /// </summary>
    public void JetPackButtonHandler () 
    {
        if (AllowTapControlButtons())
        {
            if (!GetCeilContactState())
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(30.0f + GetAccelerationCurrent(), 150f + GetAccelerationCurrent() * 3.5f));
            }
            else
            {
                if (GetAccelerationCurrent() < 15f)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(7.5f + GetAccelerationCurrent() * 0.1f, 5.0f);
                }
                else
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(9.0f, 5.0f);
                }
            }
        }
    }


    private void SetPlayerOnPlatformState (bool state) 
    {
        isPlayerOnPlatform = state;
    }

    private bool GetPlayerOnPlatformState () 
    {
        return isPlayerOnPlatform;
    }


    /// <summary>
    /// Touching the ceiling sets the contact flag and kicks the velocity to (6.5, 5). Touching a
    /// big thorn while isEnableAddForce is false marks the player stuck and checks 2 s later;
    /// OnCollisionExit2D clears the mark if the player gets free.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll) 
    {
        if (coll.gameObject.tag == "Platform") 
        {
            SetPlayerOnPlatformState(true);
        }

        if (coll.gameObject.tag == "Ceil") 
        {
            SetCeilContactState(true);
            GetComponent<Rigidbody2D>().velocity = new Vector2(6.5f, 5.0f);
        }

        if ((!MainMenu.GetComponent<GameScreenMenuController>().isEnableAddForce()) && (coll.gameObject.tag == "EnemyBigThorn")) 
        {
            SetPlayerStuckedOnThornEnemyState(true);
            Invoke("CheckPlayerStuckedOnThornEnemy", 2f);
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        MeteorRightBoardCollision(coll);
    }

    /// <summary>
    /// Called every physics step of contact, so while it lasts the velocity stays at (3, 0).
    /// </summary>
    private void MeteorRightBoardCollision(Collision2D coll)
    {
        if ((coll.gameObject.tag == "MeteorRightBoard") && (MainMenu.GetComponent<GameScreenMenuController>().isEnableAddForce()))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(3.0f, 0f);
        }
    }

    public void ThornEnemyHeadLanding() 
    {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(30.0f, 0), ForceMode2D.Impulse);
    }

    private bool GetPlayerStuckedOnThornEnemyState() 
    {
        return isPlayerStuckedOnThornEnemy;
    }

    private void SetPlayerStuckedOnThornEnemyState (bool state) 
    {
        isPlayerStuckedOnThornEnemy = state;
    }

    /// <summary>
    /// Still stuck after the delay: OnDest runs immediately, with no death animation or alive flag
    /// change, and distance is saved after it.
    /// </summary>
    private void CheckPlayerStuckedOnThornEnemy() 
    {
        if (GetPlayerStuckedOnThornEnemyState()) 
        {
            OnDest();
            OverComeDistance();
        }
    }

    void OnCollisionExit2D(Collision2D coll) 
    {
        if (coll.gameObject.tag == "Platform") 
        {
            SetPlayerOnPlatformState(false);
        }

        if (coll.gameObject.tag == "Ceil") 
        {
            SetCeilContactState(false);
        }

        if ((!MainMenu.GetComponent<GameScreenMenuController>().isEnableAddForce()) && (coll.gameObject.tag == "EnemyBigThorn")) 
        {
            SetPlayerStuckedOnThornEnemyState(false);
        }
    }

    #region CeilContact Logic
    private bool GetCeilContactState() 
    {
        return isCeilContact;
    }

    private void SetCeilContactState (bool state) 
    {
        isCeilContact = state;
    }
    #endregion

    private void SetTriggerState (bool state) {
        GetComponent<PolygonCollider2D>().isTrigger = state;
    }

    private bool GetBlockPlayerControlState () 
    {
        return isBlockPlayerControl;
    }

    public void SetBlockPlayerControlState (bool state) 
    {
        isBlockPlayerControl = state;
    }


    private void SetResidualVelocityEnemyElecticityCollision(Vector2 vel) 
    {
        ResidualVelocityEnemyElecticityCollision = vel;
    }

    private Vector2 GetResidualVelocityEnemyElecticityCollision() 
    {
        return ResidualVelocityEnemyElecticityCollision;
    }


    /// <summary>
    /// All three checks run for every trigger and act on the tag alone. The death handlers then
    /// disable the collider, which stops later triggers.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Platform Spear Collision
        PlatformSpearCollision(other);
        EnemySawCollision(other);
        EnemyElectricityCollision(other);
    }

    /// <summary>
    /// The control-block guard makes this act once. Kinematic mode is applied 0.03 s later through
    /// Invoke and not at once. The spear object must have a child named "Blood" with an Animator.
    /// </summary>
    private void PlatformSpearCollision(Collider2D other)
    {
        if ((other.tag == "PlatformSpear") && (!GetBlockPlayerControlState()))
        {
            SetBlockPlayerControlState(true);
            SetTriggerState(true);

            SetColliderState(false);
            SetPlayerAliveState(false);

            Invoke("MakeKinematicSpecialForSpearState", 0.03f);

            AnimatorController("isStartSpearDeathAnim", true);

           
            SetBlockPlayerControlState(true);

            other.transform.FindChild("Blood").gameObject.SetActive(true);
            other.transform.FindChild("Blood").GetComponent<Animator>().SetBool("isStartSpearBloodAnim", true);

            SpearDeathSound.Play();

            if (!GetPlayerDiedFromEnemyState()) 
            {
                Invoke("OnDest", 3f);
                OverComeDistance();
            }
        }

    }

    /// <summary>
    /// Cuts the velocity to a fifth, so (7, 2) becomes (1.4, 0.4). It then removes gravity and the
    /// collider and sets the camera stop flag, which other scripts read through
    /// GetStopMoveCameraState.
    /// </summary>
    private void EnemyWaveCollision(string tag) 
    {
        if ((tag == "EnemyWave"))
        {
            AnimatorController("isStartInternalExplosionAnim", true);
            SetBlockPlayerControlState(true);

            if (!GetPlayerDiedFromEnemyState()) 
            {
                Invoke("OnDest", 4f);
                OverComeDistance();
            }

            WaveEnemyDeathSound.Play();


            Vector2 saveVelocity = this.GetComponent<Rigidbody2D>().velocity;
            this.GetComponent<Rigidbody2D>().velocity = saveVelocity / 5.0f;
            SetGravityScale(0f);
            SetColliderState(false);
            SetStopMoveCameraState(true);
            SetBlockPlayerControlState(true);
            SetTriggerState(true);
        }
    }

    /// <summary>
    /// Same slow-down and freeze as the wave death, with the ship animation and sound.
    /// </summary>
    private void EnemyShipCollision(string tag)
    {
        if ((tag == "EnemyBigThorn"))
        {
            AnimatorController("isStartEnemyShipDeathAnim", true);
            SetBlockPlayerControlState(true);

            if (!GetPlayerDiedFromEnemyState())
            {
                Invoke("OnDest", 4f);
                OverComeDistance();
            }

            ThornEnemyDeathSound.Play();


            Vector2 saveVelocity = this.GetComponent<Rigidbody2D>().velocity;
            this.GetComponent<Rigidbody2D>().velocity = saveVelocity / 5.0f;
            SetGravityScale(0f);
            SetColliderState(false);
            SetStopMoveCameraState(true);
            SetBlockPlayerControlState(true);
            SetTriggerState(true);
        }
    }

    /// <summary>
    /// Same slow-down and freeze as the wave death; here the saw sound plays last.
    /// </summary>
    private void EnemySawCollision (Collider2D other) {
        if (other.gameObject.tag == "EnemySaw")
        {
            AnimatorController("isStartSawCuttingAnim", true);
            SetBlockPlayerControlState(true);

            if (!GetPlayerDiedFromEnemyState()) 
            {
                Invoke("OnDest", 4f);
                OverComeDistance();
            }


            Vector2 saveVelocity =  this.GetComponent<Rigidbody2D>().velocity;
            this.GetComponent<Rigidbody2D>().velocity = saveVelocity / 5.0f;
            SetGravityScale(0f);
            SetColliderState(false);
            SetStopMoveCameraState(true);
            SetBlockPlayerControlState(true);
            SetTriggerState(true);

            SawCuttingDeathSound.Play();
        }
    }

    /// <summary>
    /// Two-stage slow-down from the same saved velocity. It first nearly stops the player at 1/500,
    /// then after 1.5 s applies 1/7. For (7, 0) that gives (0.014, 0) and later (1, 0). The stored
    /// field is overwritten with the second value before the Invoke fires, so the two sets must
    /// stay in this order.
    /// </summary>
    private void EnemyElectricityCollision (Collider2D other) {
        if (other.gameObject.tag == "EnemyElectricity") 
        {
            AnimatorController("isStartElectricityDeathAnim", true);

            SetBlockPlayerControlState(true);

            SetGravityScale(0f);
            SetTriggerState(true);
            SetStopMoveCameraState(true);
            SetColliderState(false);

            SetBlockPlayerControlState(true);

            Vector2 saveVelocity =  this.GetComponent<Rigidbody2D>().velocity;
           
            SetResidualVelocityEnemyElecticityCollision(saveVelocity / 500.0f);
            this.GetComponent<Rigidbody2D>().velocity = GetResidualVelocityEnemyElecticityCollision();

            SetResidualVelocityEnemyElecticityCollision(saveVelocity / 7.0f);
            Invoke("StartResidualVelocityEnemyElecticityCollision", 1.5f);



            if (!GetPlayerDiedFromEnemyState()) {
                Invoke("OnDest", 3f);
                OverComeDistance();
            }

            ElectricityDeathSound.Play();

        }
    }

    private void StartResidualVelocityEnemyElecticityCollision() 
    {
        this.GetComponent<Rigidbody2D>().velocity = GetResidualVelocityEnemyElecticityCollision();
    }

    private void SetGravityScale (float gravity) {
        this.GetComponent<Rigidbody2D>().gravityScale = gravity;
    }

    private void SetColliderState (bool state) 
    {
        this.GetComponent<PolygonCollider2D>().enabled = state;
    }

    private bool isStopMoveCamera;

    public bool GetStopMoveCameraState () 
    {
        return isStopMoveCamera;
    }

    private void SetStopMoveCameraState (bool state) 
    {
        isStopMoveCamera = state;
    }



    void MakeKinematicSpecialForSpearState () 
    {
        SetKinematicState(true);
    }



    /// <summary>
    /// The mode flags are static, so the choice carries over into later runs until the other method
    /// is called.
    /// </summary>
    public void StartTimeMode()
    {
        isStartEndlessMode = false;
        isStartTimeMode = true;
    }

    public void StartEndlessMode()
    {
        isStartEndlessMode = true;
        isStartTimeMode = false;
    }

    /// <summary>
    /// Restarts a run from scratch. StartGame restarts the acceleration clock and the tutorial, and
    /// the named backgrounds and ceilings are reset. Clearing the first-iteration flag makes the
    /// next alive frame store a new distance origin. The timer starts only in time mode with the
    /// tutorial off. The player is placed at (-2.25, -3.76). Lives are not changed here.
    /// </summary>
    public void PlayAgain()
    {

        StartGame();
        SetAllowPlayState (true);
        isPlayerDestroyedForPlayer = true;
        ScoreCount = 0;

        SetPlayerAliveState (true);


        x_delta = 0f;

        //for replay map

        GameObject.Find("BackgroundFirst1").GetComponent<BackgroundMove>().Reset();
        GameObject.Find("BackgroundFirst2").GetComponent<BackgroundMove>().Reset();

        GameObject.Find("BackgroundSecond1").GetComponent<BackgroundMove>().Reset();
        GameObject.Find("BackgroundSecond2").GetComponent<BackgroundMove>().Reset();

        GameObject.Find("BackgroundThird1").GetComponent<BackgroundMove>().Reset();
        GameObject.Find("BackgroundThird2").GetComponent<BackgroundMove>().Reset();

        GameObject.Find("BackgroundFourth1").GetComponent<BackgroundMove>().Reset();
        GameObject.Find("BackgroundFourth2").GetComponent<BackgroundMove>().Reset();
        GameObject.Find("CeilFirst").GetComponent<FirstCeilManager>().ResetFirstCeil();
        GameObject.Find("CeilSecond").GetComponent<SecondCeilManager>().ResetSecondCeil();
        
        SetFirstPlayerIterationState(false);
        
        SetOutOfScreenPlayerStartTime (0f);
        
        isReplayCamera = true;
        GameObject.Find("Main Camera").transform.position = new Vector3(-1.5f, 0f, -10f);

        if (isStartTimeMode && Tutorial.isTutorialModeOff) {
            MainMenu.GetComponent<GameScreenMenuController>().startTimer ();
        }

        SetBlockUIWhilePauseState(false);


        SetPlayerInBlackHoleOutPartState (false);
        
        SetAdditionalPoints(0);

        SetAccelerationCurrent(1f);
        SetCeilContactState(false);

        LowFuelIndicator.GetComponent<LowFuelAnim>().EndAnim();

        SetTutorialPassState(false);
        SetPlayerStuckedOnThornEnemyState(false);
        SetRefillIndicatorState(false);


        SetPlayerDiedFromEnemyState(false);
        SetBlockPlayerControlState(false);
        SetStopMoveCameraState(false);
        SetColliderState(true);
        SetGravityScale(0.7f);

        // NullAll runs before the physics reset below, so the player is shown again and the death
        // objects are hidden before it reappears at the start point.
        AnimatorController("NullAll", true);

        ResetPlayer();

        SetTriggerState(false);
        SetFixedAngleState(true);
        SetKinematicState(false);
        this.transform.position = new Vector2(-2.25f, -3.76f);
        SetPlayerPos(this.transform.position);
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
        SetTransformRotation(new Vector3(0.0f, 0.0f, 0.0f));
        this.GetComponent<Rigidbody2D>().drag = 0.3f;
    }


    /// <summary>
    /// Puts the remaining fields back to their declared starting values, including the infinity
    /// sentinel for PrevPos and the first-iteration flag.
    /// </summary>
    private void ResetPlayer()
    {
        PrevPos = new Vector2(Mathf.Infinity, Mathf.Infinity);
        x_delta = 0f;
        isPlayerDestroyedForPlayer = false;
        PlayerAlive = true;
        isPlayerJump = false;

        StartTime = 0f;

        ScoreCount = 0;

        isAllowPlay = true;

        LandToRunStartTime = 0f;

        isBlockAllAnimExceptFatal = false;

        SetBlockRaycastState(false);




        isFirstPlayerIteration = false;

        StartJumpTime = 0f;
        EndJumpTime = 0f;

        isReplayCamera = false;

        PlatformBonusTextPosChange = 0;

        isPlaySkyBonusSound = false;


        VelocityInAir = 0f;

        isBlockMouseButtonDown = false;

        isPlayerOutOfScreen = false;

        isFaithJump = false;

        isBlockPlayerControl = false;
    }



    /// <summary>
    /// Adds the run's score to the stored total. A missing key reads as 0, and both branches give
    /// ScoreCount + stored. For a score of 120: stored 0 gives 120, stored 500 gives 620.
    /// </summary>
    private void TotalScore()
    {
        int summScore = PlayerPrefs.GetInt("Summary Score");

        if (summScore == 0)
        {
            PlayerPrefs.SetInt("Summary Score", ScoreCount);
        }

        if (summScore != 0)
        {
            PlayerPrefs.SetInt("Summary Score", ScoreCount + summScore);
        }
    }

    public int GetTotalScore()
    {
        return PlayerPrefs.GetInt("Summary Score");
    }


    /// <summary>
    /// Subtracts from the stored total with no floor, so it can go below 0.
    /// </summary>
    public void TotalScoreDeduction(int score)
    {
        int allScore = PlayerPrefs.GetInt ("Summary Score") - score;    
        PlayerPrefs.SetInt("Summary Score", allScore);
    }



    /// <summary>
    /// Writes only a strictly higher score, so a tie keeps the old record.
    /// </summary>
    void BestEndlessScoreCount()
    {
        if (ScoreCount > PlayerPrefs.GetInt("BestEndlessScore"))
        {
            PlayerPrefs.SetInt("BestEndlessScore", ScoreCount);
        }
    }

    public static void SetBestEndlessScoreCount(int score) 
    {
        PlayerPrefs.SetInt("BestEndlessScore", score);
    }

    public static int GetBestEndlessScoreCount() 
    {
        return PlayerPrefs.GetInt("BestEndlessScore");
    }


    void BestTimeScoreCount()
    {
        if (ScoreCount > PlayerPrefs.GetInt("BestTimeScore"))
        {
            PlayerPrefs.SetInt("BestTimeScore", ScoreCount);
        }
    }

    public static void SetBestTimeScoreCount(int score) 
    {
        PlayerPrefs.SetInt("BestTimeScore", score);
    }

    public static int GetBestTimeScoreCount() 
    {
        return PlayerPrefs.GetInt("BestTimeScore");
    }

    /// <summary>
    /// Stored as a float under its own key. It includes bonus points, because it uses
    /// GetCurrentSessionPoints.
    /// </summary>
    private void MaxDistance()
    {
        if (isStartEndlessMode && GetCurrentSessionPoints() > PlayerPrefs.GetFloat("Final Endless Max Distance"))
        {
            PlayerPrefs.SetFloat("Final Endless Max Distance", GetCurrentSessionPoints());
        }
    }

    /// <summary>
    /// Raw horizontal distance from the origin as a float, without bonus points, saved under a
    /// separate key for each mode.
    /// </summary>
    private void LastSessionDistance()
    {
        if (isStartEndlessMode)
        {
            PlayerPrefs.SetFloat("Last Endless Session Distance", PlayerPos.x - GetFirstPlayerIterationCoord().x);
        }

        if (isStartTimeMode)
        {
            PlayerPrefs.SetFloat("Last Time Session Distance", PlayerPos.x - GetFirstPlayerIterationCoord().x);
        }
    }

    private bool isBlockAllAnimExceptFatal = false;
    private bool isBlockRaycast = false;

    /// <summary>
    /// Set in Awake; it provides the UI controllers, score setters and child UI objects used
    /// throughout.
    /// </summary>
    private GameObject MainMenu;

    private Transform BangIm;
    private Transform SplashIm;
    private Transform str_bang;

    private Transform FlyIm;
    private Transform CloudIm;
    private Transform str_fly;

    private Transform TutorialPanel;

    private Transform WrooomIndicator;
    private Transform LowFuelIndicator;

    /// <summary>
    /// Starts at 0 unless another script calls SetPlayerLivesCount. At 0, the first OnDest ends the
    /// level.
    /// </summary>
    private int PlayerLivesCount;
    /// <summary>
    /// Static, so other scripts can see whether the distance origin has been recorded, and the
    /// origin itself.
    /// </summary>
    public static bool isFirstPlayerIteration = false;
    public static Vector2 FirstPlayerIterationCoord;

    private float StartJumpTime = 0f;
    private float EndJumpTime = 0f;

    public static bool isReplayCamera = false;

    /// <summary>
    /// Counter behind the left/right alternation in createPlatformBonus.
    /// </summary>
    private int PlatformBonusTextPosChange;


    public static bool isPlaySkyBonusSound = false;

    /// <summary>
    /// Absolute horizontal speed sampled above a platform, which RunVelocityHandler turns into the
    /// run speed on landing.
    /// </summary>
    private float VelocityInAir;

    private bool isBlockMouseButtonDown = false;

    private bool isPlayerOutOfScreen = false;

    private bool isFaithJump = false;

    /// <summary>
    /// This frame's foot ray hits. RunOnPlatform, JumpHandler and StartFlyAfterFaithJump read them
    /// after InitRaycasts.
    /// </summary>
    RaycastHit2D LeftLeg;
    RaycastHit2D RightLeg;

    private Transform SawCuttingObj;
    private Animator SawCuttingAnimator;

    private Transform FlipperMainObj;
    private Animator FlipperMainObjAnimator;

    private Transform ForegroundLegs;
    private Animator ForegroundLegsAnimator;

    private Transform BackgroundLegs;
    private Animator BackgroundLegsAnimator;

    private Transform Fire;
    private Animator FireAnimator;


    private Transform ElectricityDeath;
    private Animator ElectricityDeathAnimator;

    private Transform SpearDeath;
    private Animator SpearDeathAnimator;

    private Transform InternalExplosion;
    private GameObject VzrivInternalExplosion;
    private Animator InternalExplosionAnimator;

    private Transform EnemyShipDeath;
    private Animator EnemyShipDeathAnimator;

    /// <summary>
    /// 0 until StartGame runs; RegulateControlSystem treats 0 as not started.
    /// </summary>
    private float StartRegulateControlSystemTime = 0f;
    /// <summary>
    /// 0 until PlayAgain, ContinueLevelReset or the ramp sets it, so early thrust is (30, 150).
    /// </summary>
    private float AccelerationCurrent;

    private bool isRefillIndicator = false;

    private int AdditionalPoints;

    private bool isTutorialPass = false;

    private bool isBlockUIWhilePause = false;

    private bool isPlayerOnPlatform = false;

    private bool isPlayerStuckedOnThornEnemy;

    private bool isCeilContact = false;

    private bool isBlockPlayerControl = false;

    /// <summary>
    /// Holds first the 1/500 and then the 1/7 velocity of an electricity death;
    /// StartResidualVelocityEnemyElecticityCollision applies whichever is stored when it runs.
    /// </summary>
    private Vector2 ResidualVelocityEnemyElecticityCollision;
}

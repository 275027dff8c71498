/*
 * Drives the player's truck on top of JCar. Each frame, Update reads touch input from multitouch,
 * steerworking and changetexture, turns it into steering and motor power, can pick gears itself
 * from RPM, and passes the result to HandleMotor. Awake must run first: it finds and lays out the
 * pause and level-fail textures, parses the level number from the scene name, sets up the tutorial
 * textures on level 1 and picks steering sensitivity for the selected truck. Collisions and
 * triggers end the level through the static LevelFail, load the win or complete scenes at the
 * destination, or set off the mine blast. The static keyCount holds the pause state, and both
 * Escape and the on-screen pause button follow its parity.
 */
using System.Collections;
using UnityEngine;

public class JControlledCar : JCar
{
    public GameObject newplayerbtns;
    private bool isaccelarate;
    private bool isbrake;
    private float steeringangle;
    private bool isreverse;
    public static float tyrespeed = 0;
    public static bool levelfail;
    bool levelcomplete;
    string Gearvalue;
    /// <summary>
    /// Camera mode chosen by the OnGUI button; Awake sets it to 1 and the button then alternates it
    /// between 1 and 3, never leaving it at 2.
    /// </summary>
    public static int camview;
    bool ispark;
    GameObject driver;
    /// <summary>
    /// Published from Update each frame so other scripts can read the driver seat position; the
    /// rotation beside it is the truck's own rotation, not the seat's.
    /// </summary>
    public static Vector3 drivepos;
    public static Quaternion driverrotation;
    public static float timeseconds;
    public static bool finshpointnogoods;
    /// <summary>
    /// Level number parsed from the scene name in Awake; it indexes selectlevel.mingoods as
    /// currentlevel - 1.
    /// </summary>
    public static int currentlevel;
    string levelname;
    GUITexture pausebg;
    public static bool gamepause;
    public GUIStyle pauseStyle;
    public GUITexture pausesymbol;
    public Texture2D camsymbol;
    Vector3 pausePos = new Vector3(0, 0, 1);
    Vector3 _boardpos = new Vector3(0.25f, 0.2f, 1f);
    Vector3 _pauseposkk = new Vector3(0, 0, 1);

    public Texture2D startBtn;
    GameObject blast;
    float buttonwidth;
    float buttonheight;

    float pageres, minscreen;
    public static bool carhit;
    GameObject light;
    GUITexture bombdetails;
    bool isstarted;

    public static GameObject HelpPop;

    GameObject blastsound;
    GameObject standbyobj;
    public static GameObject CubeCamara;
    public static GameObject topviewcamera;
    public static GameObject levelfailpage;
    public static GameObject reversecamera1;
    /// <summary>
    /// Tutorial step counter. During the tutorial, OnGUI accepts camera clicks only while it is 1,
    /// and it becomes 2 after the first full camera cycle.
    /// </summary>
    public int tCount;

    public GUITexture Help01;
    public GUITexture Help02;
    public GUITexture Help03;
    public GUITexture Help04;
    public GUITexture Help05;
    public GUITexture Help06;
    public GUITexture Gear1;
    public static JControlledCar mee;
    /// <summary>
    /// Set in Awake and used by the static LevelFail to schedule its delayed call on this object;
    /// mee is only set later, in Start.
    /// </summary>
    public static JControlledCar instance;

    GUIStyle startBtnStyle;
    Texture2D startBtnTex;
    /// <summary>
    /// When true, Update shifts gears itself using the two RPM thresholds below; the G key toggles
    /// it and JDisplayGearMode shows it.
    /// </summary>
    public bool automatic = true;
    public float shiftDownRPM = 1500f;
    public float shiftUpRPM = 2700f;

    /// <summary>
    /// Runs after Awake has found the scene objects. The game state only becomes INGAME here, and
    /// the Escape handling in Update needs that state.
    /// </summary>
    void Start()
    {
        mee = this;
        print("prirovex INGAME_page" + levelfail);

        StartBase();

        GameManager.Instance.currentState = PageState.INGAME;

    }

    /// <summary>
    /// Static pause counter shared by Escape in Update and the pause button in MovementControl: an
    /// odd value means paused and an even value means running. Being static, it keeps its value
    /// across scene loads.
    /// </summary>
    public static int keyCount;
    private float RandVals;
    public static bool started;
    bool canStopForce;

    public static bool landmite;
    bool obsOnTruck;
    public static bool disableLoadDrag;

    public GameObject fallingston;
    public GameObject fallingston1;
    public GameObject fallingston2;
    public static GUITexture levelfailbg;
    public static GUITexture lvlfailbgbig;
    GUITexture replay;
    GUITexture homebtn;
    GUITexture lvlfailtitle;
    GUITexture mgamesbtn;
    int tempCount;
    bool cube1Hit, cube2Hit, cube3Hit;

    void removehelp()
    {

    }

    /// <summary>
    /// Runs before Start and the first Update, so everything that Update, LevelFail and
    /// MovementControl look up must be found here. GameObject.Find returns null for missing or
    /// inactive objects, so the line after each lookup would throw if its object were absent.
    /// </summary>
    void Awake()
    {
        instance = this;
        CubeCamara = GameObject.Find("CubeCamara");
        topviewcamera = GameObject.Find("topviewcamera");
        ispaused = false;
        blastsound = GameObject.Find("blastsound");
        blastsound.gameObject.SetActive(false);
        standbyobj = GameObject.Find("standby");
        isstarted = false;
        camview = 1;
        levelfailpage = GameObject.Find("levelfailpage");

        //lvlfailbgbig Pos
        lvlfailbgbig = GameObject.Find("lvlfailbgbig").guiTexture;
        // Each buttoncalculations call comes before the Rect that divides Screen.width by
        // guiControl.ydashval and zval, so each texture is sized from the values present after its
        // own call.
        guiControl.buttoncalculations(lvlfailbgbig.gameObject.guiTexture.pixelInset.width, lvlfailbgbig.gameObject.guiTexture.pixelInset.height, 1280, 480);
        // The large background skips those values and simply fills the whole screen.
        lvlfailbgbig.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        //LevelfailBG Pos
        levelfailbg = GameObject.Find("levelfailbg").guiTexture;
        guiControl.buttoncalculations(levelfailbg.gameObject.guiTexture.pixelInset.width, levelfailbg.gameObject.guiTexture.pixelInset.height, 1280, 480);
        levelfailbg.pixelInset = new Rect(0, 0, (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        //Replay btn pos
        replay = GameObject.Find("replay").guiTexture;
        guiControl.buttoncalculations(replay.gameObject.guiTexture.pixelInset.width, replay.gameObject.guiTexture.pixelInset.height, 1280, 480);
        replay.pixelInset = new Rect((Screen.width / 4.5f), (Screen.width / 40), (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        //Home btn pos
        homebtn = GameObject.Find("homebtn").guiTexture;
        guiControl.buttoncalculations(homebtn.gameObject.guiTexture.pixelInset.width, homebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
        homebtn.pixelInset = new Rect((Screen.width / 14.5f), (Screen.width / 18f), (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        //LevelFailoverlay
        lvlfailtitle = GameObject.Find("lvlfailtitle").guiTexture;
        guiControl.buttoncalculations(lvlfailtitle.gameObject.guiTexture.pixelInset.width, lvlfailtitle.gameObject.guiTexture.pixelInset.height, 1280, 480);
        lvlfailtitle.pixelInset = new Rect(Screen.width / 10.5f, (Screen.width / 3.34f), (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        //More games btn pos
        mgamesbtn = GameObject.Find("mgamesbtn").guiTexture;
        guiControl.buttoncalculations(mgamesbtn.gameObject.guiTexture.pixelInset.width, mgamesbtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
        mgamesbtn.pixelInset = new Rect((Screen.width / 2.8f), (Screen.width / 18), (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        // Hidden only after the textures above are found, because GameObject.Find skips inactive
        // objects and would miss any of them that sit under this page.
        levelfailpage.gameObject.SetActive(false);

        //pausebtn
        pausesymbol = GameObject.Find("pause").guiTexture;
        guiControl.buttoncalculations(pausesymbol.gameObject.guiTexture.pixelInset.width, pausesymbol.gameObject.guiTexture.pixelInset.height, 1280, 480);
        pausesymbol.pixelInset = new Rect(0, 0, (Screen.width / guiControl.ydashval), (Screen.width / guiControl.zval));

        //pause
        pausebg = GameObject.Find("pausescreen").guiTexture;
        guiControl.buttoncalculations(pausebg.gameObject.guiTexture.pixelInset.width, pausebg.gameObject.guiTexture.pixelInset.height, 1280, 480);

        pausebg.pixelInset = new Rect(Screen.width / 4.5f, Screen.width / 6.25f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
        pausebg.transform.position = _pauseposkk;
        pausebg.gameObject.SetActive(false);

        ispark = false;
        disableLoadDrag = false;
        levelname = Application.loadedLevelName;
        // Scene names are read as five characters followed by the number, e.g. LEVEL3 gives 3, the
        // same form MovementControl builds for replay. A shorter name or a non-numeric tail makes
        // Substring or int.Parse throw.
        string level = levelname.Substring(5);
        currentlevel = int.Parse(level);
        // Help and gear textures are only looked up on level 1; on other levels these fields keep
        // whatever the inspector gave them.
        if (currentlevel == 1)
		{
            Help01 = GameObject.Find("TEX_HELP_01").guiTexture;
            SetToScaleController(Help01);
            Help02 = GameObject.Find("TEX_HELP_02").guiTexture;
            SetToScaleController(Help02);
            Help03 = GameObject.Find("TEX_HELP_03").guiTexture;
            SetToScaleController(Help03);
            Help04 = GameObject.Find("TEX_HELP_04").guiTexture;
            SetToScaleController(Help04);
            Help05 = GameObject.Find("TEX_HELP_05").guiTexture;
            SetToScaleController(Help05);
            Help06 = GameObject.Find("TEX_HELP_06").guiTexture;
            SetToScaleController(Help06);
            Gear1 = GameObject.Find("Gear1").guiTexture;
            SetToScaleController(Gear1);
            Help01.gameObject.SetActive(false);
            Help02.gameObject.SetActive(false);
            Help03.gameObject.SetActive(false);
            Help04.gameObject.SetActive(false);
            Help05.gameObject.SetActive(false);
            Help06.gameObject.SetActive(false);
            Gear1.gameObject.SetActive(false);
            tCount = 1;

		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts the tutorial by
		// showing Help01. The level check repeats here because Help01 is only found in the block
		// above.
		if (PlayerPrefs.GetInt("tutorialIndex") == 0 && currentlevel==1)
		{
            Help01.gameObject.SetActive(true);
            tCount = 1;
		}


        // levelfail and landmite are static and outlive scene loads, so each level resets them.
        // Without this, LevelFail would ignore every failure in later levels once one level had
        // failed.
        levelfail = false;
        landmite = false;
        light = GameObject.Find("Light");
        // Only levels 4, 6 and 8 keep the scene light on.
        if (currentlevel == 4 || currentlevel == 6 || currentlevel == 8)
        {

            light.gameObject.SetActive(true);
        }
        else
        {
            light.gameObject.SetActive(false);
        }
        blast = GameObject.Find("Blast Prefab");
        // kksteerspeed divides the steering angle in Update, so a smaller value steers harder. At
        // a full angle of 100, truck1 gives a steer of 100/150 = 0.67 and truck5 gives 100/100 =
        // 1.
        if (selectedBikeData.selectedbike == "truck1")
        {
            kksteerspeed = 150;
            kkaccelspeed = 3f;
        }
        else if (selectedBikeData.selectedbike == "truck2")
        {
            kksteerspeed = 140;
            kkaccelspeed = 3.2f;
        }
        else if (selectedBikeData.selectedbike == "truck3")
        {
            kksteerspeed = 130;
            kkaccelspeed = 3.4f;
        }
        else if (selectedBikeData.selectedbike == "truck4")
        {
            kksteerspeed = 120;
            kkaccelspeed = 3.6f;
        }
        else if (selectedBikeData.selectedbike == "truck5")
        {
            kksteerspeed = 100;
            kkaccelspeed = 3.8f;
        }
        else
        {
            kksteerspeed = 150;
            kkaccelspeed = 3f;
            print("cammmm");
        }
        reversecamera1 = GameObject.Find("CameraReverse");
        reversecamera1.gameObject.SetActive(false);
        Menusounds.mee.goodsfallsndPlay();
        Menusounds.mee.playbgPlay();
        multitouch.controls.SetActive(true);

        // Final driving state: physics on, camera button enabled, and showStart cleared so Update
        // does not make the body kinematic again.
        this.rigidbody.isKinematic = false;
        disableLoadDrag = true;
        showStart = false;
        started = true;
    }
    /// <summary>
    /// Pins the texture to the bottom-left of the screen at its own inset size, rescaled by
    /// ScaleController.scaledRect.
    /// </summary>
    public void SetToScaleController(GUITexture guiObject)
	{
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
    bool reversecam = true;

    float kksteerspeed = 150;
    float kkaccelspeed = 4;
    bool showStart = true;

    void Update()
    {
        // Escape is ignored once the level has failed. Otherwise each press increments keyCount
        // and its parity picks the action: 0 becomes 1 and pauses, 1 becomes 2 and resumes through
        // pausescreen.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.currentState != PageState.LEVEL_FAILED)
        {
            if (GameManager.Instance.currentState == PageState.INGAME || GameManager.Instance.currentState == PageState.PAUSE)
            {
                Debug.Log("keyCount" + keyCount);
                keyCount++;
                if (keyCount % 2 == 1)
                {
                    GameManager.Instance.currentState = PageState.PAUSE;
                    PageUp();
                }
                if (keyCount % 2 == 0)
                {
                    GameManager.Instance.currentState = PageState.INGAME;
                    pausescreen.Instance.PageDown();
                }
            }
        }

        // Checked every frame. LevelFail's own levelfail guard makes every call after the first do
        // nothing.
        if (selectlevel.goodscount <= 0)
        {
            LevelFail();
            print("noo goodssss");
        }

        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            ShiftUp();
        }
        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            ShiftDown();
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            print("ggggggggggggggggggggg");
            automatic = !automatic;
        }
        // Cycles Front to All to Back to Front, then zeroes motor and brake torque on every wheel
        // so that torque set under the old layout does not stay on a wheel that may no longer be
        // driven.
        if (Input.GetKeyDown(KeyCode.T))
        {
            switch (wheelDrive)
            {
                case JWheelType.Front:
                    wheelDrive = JWheelType.All;
                    break;
                case JWheelType.Back:
                    wheelDrive = JWheelType.Front;
                    break;
                case JWheelType.All:
                    wheelDrive = JWheelType.Back;
                    break;
            }
            foreach (WheelData data in wheels)
            {
                WheelCollider col = data.col;
                col.motorTorque = 0;
                col.brakeTorque = 0;
            }
        }

        // The driver seat is looked up by name every frame.
        driver = GameObject.Find("Driverposition");
        drivepos = driver.transform.position;
        driverrotation = transform.rotation;
        isaccelarate = multitouch.accelG;
        isbrake = multitouch.deAccelG;
        steeringangle = steerworking.wheelAngle;
        isreverse = changetexture.swipegear;
        ispark = changetexture.park;

        timeseconds = -(newsmoothfollow.roundedRestSeconds);

        float steer = 0f;
        float motorPower = 0f;
        // The power sign follows the gear swipe: a reverse swipe gives 2.8, otherwise the power is
        // -4. Both lower drag to 0.5.
        if (isaccelarate)
        {
            rigidbody.drag = 0.5f;
            if (isreverse)
            {
                motorPower = 2.8f;
            }
            else
            {
                motorPower = -4f;
            }
        }
        else if (isbrake && motorPower >= 0)
        {
            // motorPower is still 0 on this branch, so breakfactor is 0 and the power stays 0;
            // braking works only through the higher drag of 1.5.
            rigidbody.drag = 1.5f;
            float breakfactor = motorPower / 4;
            motorPower -= breakfactor;
        }
        // Steering is clamped to ±100, divided by the truck's kksteerspeed and negated; e.g. an
        // angle of 50 on truck1 gives -50/150 = -0.33.
        steer = -(Mathf.Clamp(steeringangle, -100f, 100f) / kksteerspeed);
        // At most one shift happens per frame because the tests form an else-if chain. Shifting
        // down from gear 1 with negative power, or up from gear 0 with positive power, is checked
        // before the RPM tests against shiftUpRPM and shiftDownRPM.
        if (automatic)
        {
            if (CurrentGear == 1 && motorPower < 0)
            {
                ShiftDown();
            }
            else if (CurrentGear == 0 && motorPower > 0)
            {
                ShiftUp();
            }
            else if (MotorRPM > shiftUpRPM && motorPower > 0)
            {
                ShiftUp();
            }
            else if (MotorRPM < shiftDownRPM && CurrentGear > 1)
            {
                ShiftDown();
            }

            // Gear 0 flips the sign after any shift; e.g. the -4 from accelerating becomes 4 if
            // the car is in gear 0 at this point.
            if (CurrentGear == 0)
            {
                motorPower = -motorPower;
            }
        }

        HandleMotor(steer, motorPower);

        // Only the frame of a press is passed on, as a screen position with a bottom-left origin,
        // the same space GUITexture.GetScreenRect uses.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
        if (showStart)
        {
            this.rigidbody.isKinematic = true;
        }
    }

    /// <summary>
    /// Pauses by setting Time.timeScale to 0 and muting all audio. Callers have already moved
    /// keyCount to an odd value, and resuming goes through pausescreen.Instance.PageDown on the
    /// next even count.
    /// </summary>
    private void PageUp()
    {
        ispaused = true;
        pausebg.gameObject.SetActive(true);
        pausescreen.newplayerbtns.gameObject.SetActive(false);
        Time.timeScale = 0;
        if (AudioListener.volume != 0)
        {
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Acts only while Drag2.truckblast is set. It plays the blast sound and hides the standby
    /// object and touch controls. Unless canStopForce is set, it then detaches every child not
    /// named truck, gives each one a Rigidbody and throws it up with force 1000, using the same
    /// random sideways value, from -500 to 499, on both x and z.
    /// </summary>
    void checkForBlast()
    {
        if (Drag2.truckblast)
        {

            Vector3 explosionPos = transform.position;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, 100f);
            blastsound.gameObject.SetActive(true);
            standbyobj.gameObject.SetActive(false);
            multitouch.controls.SetActive(false);

            if (canStopForce)
            {
                return;
            }
            foreach (Transform child in transform)
            {
                if (child.name != "truck")
                {

                    RandVals = UnityEngine.Random.Range(-500, 500);
                    child.parent = null;
                    child.gameObject.AddComponent<Rigidbody>();
                    child.rigidbody.AddForce(RandVals, 1000, RandVals);
                }
            }
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "obstacleother" || col.gameObject.name == "obstacle" || col.gameObject.name == "obstacle1" || col.gameObject.tag == "obstacle")
        {
            Debug.Log(col.gameObject.tag + "collider tag");
            sendsndmsg();
            LevelFail();
        }
        if (col.gameObject.name == "road_DeadPoint")
        {
            print("Level fail landmite");
            sendsndmsg();
            LevelFail();
        }
        if (col.gameObject.name == "Destination")
        {
            levelcomplete = true;
            print(currentlevel + "=lvl==goods" + selectlevel.goodscount);
            // mingoods is zero-based, so level 1 reads mingoods[0]. Meeting the minimum loads
            // Gamewin on level 10 or above and levelcomplete below that; falling short sets the
            // fail flags and loads the levelfail scene rather than the in-scene page.
            if (selectlevel.goodscount >= selectlevel.mingoods[currentlevel - 1])
            {
                if (currentlevel >= 10)
                {
                    Application.LoadLevel("Gamewin");
                }
                else
                {
                    Application.LoadLevel("levelcomplete");
                }
            }
            else
            {
                print(selectlevel.goodscount + "there is no minimum  goods in truckk" + selectlevel.mingoods[currentlevel - 1]);
                levelfail = true;
                finshpointnogoods = true;
                Application.LoadLevel("levelfail");
            }
        }

        if (col.gameObject.name == "mine")
        {
            print("blast effect");
            // Setting this flag first is what lets checkForBlast run its scatter.
            Drag2.truckblast = true;
            checkForBlast();

        }


    }
    /// <summary>
    /// Static so that the goods check and other scripts can end the level; it relies on instance,
    /// reversecamera1 and levelfailpage from Awake. The levelfail flag makes it act once per level.
    /// It sets the state to LEVEL_FAILED, which stops Escape from toggling pause, and uses Invoke
    /// to run levelfailAdDelay one second later.
    /// </summary>
    public static void LevelFail()
    {
        if (levelfail == false)
        {
            if (reversecamera1.activeInHierarchy)
            {
                reversecamera1.gameObject.SetActive(false);
            }
            print("am in looopppp");
            instance.Invoke("levelfailAdDelay", 1f);
            Menusounds.mee.playbgStop();
            Menusounds.mee.crashsndPlay();
            Menusounds.mee.lvlfailsndPlay();

            levelfail = true;
            disableLoadDrag = false;
            multitouch.controls.SetActive(false);
            levelfailpage.gameObject.SetActive(true);
            Debug.Log("Level Fail");
            GameManager.Instance.currentState = PageState.LEVEL_FAILED;
        }
    }
	private void levelfailAdDelay()
	{
        // Runs the gameConfigs actions for the level-fail page.
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "road_DeadPoint")
        {
            sendsndmsg();
            LevelFail();
        }
        // Each stone trigger is destroyed when hit, so its falling stone is released only once.
        if (col.gameObject.name == "stonehitter")
        {
            Destroy(col.gameObject);
            fallingston.gameObject.SetActive(true);
            print("now truuuuu");
        }
        if (col.gameObject.name == "stonehitter1")
        {
            Destroy(col.gameObject);
            fallingston1.gameObject.SetActive(true);
            print("now truuuuu");
        }
        if (col.gameObject.name == "stonehitter2")
        {
            Destroy(col.gameObject);
            fallingston2.gameObject.SetActive(true);
            print("now truuuuu");
        }
        if (col.gameObject.name == "Cube1")
        {
            cube1Hit = true;
            print("tempCount" + tempCount);
        }
        if (col.gameObject.name == "Cube2")
        {
            cube2Hit = true;
            print("tempCount" + tempCount);

        }
        if (col.gameObject.name == "Cube3")
        {
            cube3Hit = true;
            print("tempCount" + tempCount);

        }
    }

    public static bool ispaused;
    /// <summary>
    /// Hit-tests a press against the pause button and the level-fail buttons; the fail-page buttons
    /// respond only while that page is active.
    /// </summary>
    void MovementControl(Vector2 position)
    {
        // Works only while keyCount is even, i.e. running, and makes it odd so the next Escape
        // resumes.
        if (pausesymbol.GetScreenRect().Contains(position) && started && !levelfailpage.activeInHierarchy && keyCount % 2 == 0)
        {
            keyCount++;
            PageUp();
        }
        if (homebtn.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
        {
            // Time.timeScale is global and survives scene loads, so it is reset to 1 before
            // leaving a scene that may be paused.
            Time.timeScale = 1;
            Application.LoadLevel("menu");
        }
        if (mgamesbtn.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
        {
            Debug.Log("mgamesbtn clicked");
        }
        if (replay.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
        {
            // Restores goods and the time limit from arrays indexed by selectlevel.kkcurrentlevel
            // - 1, then reloads through the Loading scene with the name LEVEL plus currentlevel,
            // the form Awake parses.
            selectlevel.goodscount = selectlevel.maxgoods[selectlevel.kkcurrentlevel - 1];
            selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[selectlevel.kkcurrentlevel - 1];
            Loading.levelName = "LEVEL" + currentlevel;
            ispaused = false;
            Time.timeScale = 1f;
            Application.LoadLevel("Loading");
        }
    }

    IEnumerator wait(float sec)
    {
        yield return new WaitForSeconds(sec);
    }

    /// <summary>
    /// Runs several times per frame, once for each GUI event. The camera button is drawn only while
    /// disableLoadDrag is set, and a click on it is ignored while the game is paused.
    /// </summary>
    void OnGUI()
    {
        print(camview + "=START CAMVIEW=====");
        GUIStyle camstyle = new GUIStyle();
        camstyle.padding = new RectOffset(0, 0, 0, 0);
        if (disableLoadDrag && GUI.Button(new Rect(Screen.width / 90, Screen.height / 50, Screen.width / 8, Screen.height / 10), camsymbol, camstyle) && !ispaused)
        {
            // During the tutorial, clicks count only while tCount is 1. From camview 1 a click
            // jumps to 3; the next click, from 3, sets tCount to 2, shows Help02, stores Tcount 1
            // and returns camview to 1. Later clicks are blocked until tutorialIndex is set.
            if (IsTutorialComplete() || tCount == 1)
            {
                if (camview == 3)
                {
                    tCount = 2;
                    SetToAnimation(tCount);
                    PlayerPrefs.SetInt("Tcount", 1);
                }

                if (camview < 3)
                {
                    camview += 1;
                    print(camview + "======CAMVIEW=====");
                    // Mode 2 is skipped, so the modes run 1, 3, 1.
                    if (camview == 2) camview = 3;
                }
                else
                {
                    camview = 1;
                }
            }
        }
    }
    /// <summary>
    /// Any nonzero tutorialIndex counts as complete; step 7 of SetToAnimation stores 1.
    /// </summary>
    public bool IsTutorialComplete()
	{
        if (PlayerPrefs.GetInt("tutorialIndex") == 0)
		{
            return false;
		}
		else
		{
            return true;
		}
	}
    /// <summary>
    /// Shows the help texture for a tutorial step and hides earlier ones. It does nothing once the
    /// tutorial is complete or for any step outside 1 to 7.
    /// </summary>
    public void SetToAnimation(int aIndex)
	{
        if (IsTutorialComplete())
		{
            return;
		}
        switch (aIndex)
		{
            case 1: Help01.gameObject.SetActive(true); break;
            case 2: Help01.gameObject.SetActive(false); Help02.gameObject.SetActive(true); break;
            // Step 3 reads the stored Tcount: 4 leaves everything unchanged, a value below 3 swaps
            // Help02 for Help03, and any other value hides both.
            case 3:
				{
                    if (PlayerPrefs.GetInt("Tcount") == 4)
					{
                        return;
					}
				if (PlayerPrefs.GetInt("Tcount") < 3)
				{
                        Help02.gameObject.SetActive(false);
                        Help03.gameObject.SetActive(true);
                    }
				else
				{
                        Help02.gameObject.SetActive(false);
                        Help03.gameObject.SetActive(false);
				}
				
				}
                break;
            case 4:
				{
                    // Step 4 is skipped when Tcount is 5; otherwise Help03 gives way to Help04.
                    if (PlayerPrefs.GetInt("Tcount") == 5)
					{
                        return;
					}
                    Help03.gameObject.SetActive(false);
                    Help04.gameObject.SetActive(true);
				}
                break;
            case 5:
                Help01.gameObject.SetActive(false); Help02.gameObject.SetActive(false); Help03.gameObject.SetActive(false); Help04.gameObject.SetActive(false);
                Help05.gameObject.SetActive(true);
                Gear1.gameObject.SetActive(true);
                break;
            case 6:
                Help01.gameObject.SetActive(false); Help02.gameObject.SetActive(false); Help03.gameObject.SetActive(false); Help04.gameObject.SetActive(false);
                Help05.gameObject.SetActive(false);
                Help06.gameObject.SetActive(true);
                Gear1.gameObject.SetActive(true);
                break;
            case 7:
                Help01.gameObject.SetActive(false); Help02.gameObject.SetActive(false); Help03.gameObject.SetActive(false); Help04.gameObject.SetActive(false);
                Help05.gameObject.SetActive(false); Help06.gameObject.SetActive(false); Gear1.gameObject.SetActive(false);
                // Marks the tutorial complete, so IsTutorialComplete turns true and every later
                // call returns at once.
                PlayerPrefs.SetInt("tutorialIndex", 1);
                break;
          }
	}
}

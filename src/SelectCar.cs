/*
 * Lets the player page through five vehicles (index 0 to 4) and buy locked ones with saved coins.
 * Start finds the GUI elements by name and plays the intro animation. Every OnGUI and Update then
 * re-reads PlayerPrefs, moves the Bikes row when an arrow is used, and places the buy widgets and
 * price text for the current index. A tap on the buy texture goes through MovementControl to
 * checkForCarUnlock, which either spends coins and sets the matching CarN flag or sends the player
 * to the store through SetToActiveButton and RequestToLoadLevel. Update can also open a native
 * dialog that offers an unlock-all purchase.
 */
using UnityEngine;
using OBMENOPluginForAndroid;


public class SelectCar : MonoBehaviour
{
	public GameObject homebtn;
	public GameObject storebtn;
	public GameObject titlesel;
	public GameObject Back_btn;
	public GameObject moregamesbtn;
	public GameObject BTN_UNLOCK_TRUCKS;
		
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;

	public GUITexture  TEX_TOTAL_SCORE;
	public GUITexture BTN_BUY;
	public GUITexture TEX_COINSBASE;
	public GUITexture BTN_STORE;
	public GUIText TOTAL_SCORE;
	/// <summary>
	/// Found by name in Start; GetCarPrice sets its text and checkToShowBuyBTN slides it with the
	/// buy button.
	/// </summary>
	private GUIText CAR_PRICE;
	
	/// <summary>
	/// Lock icons for vehicle indices 1 to 4 (lock2 to lock5); each is hidden once its CarN pref is
	/// 1 and is never shown again here.
	/// </summary>
	private GameObject lock2, lock3, lock4, lock5;
	/// <summary>
	/// Copy of the saved score; Update reloads it every frame, so a purchase always deducts from
	/// the current saved value.
	/// </summary>
	private int TotalScore;
  
	/// <summary>
	/// Horizontal spacing between vehicles; index n sits at x = n * -increase, e.g. index 3 gives
	/// -90.
	/// </summary>
	private int increase=30;
	
	public GameObject Bikes;			
	
	private float increment;
	RaycastHit hit = new RaycastHit(); 
    Ray ray;
	private bool once;

    public Color	selectedOverColor;
	/// <summary>
	/// Selected vehicle index, 0 to 4; being static, it keeps its value when this scene is loaded
	/// again. Index 0 has no price, no lock and no purchase case.
	/// </summary>
	public static int clickCount=0;	
	int totalBikes = 7;
	float[] num = new float[4];
	int[] numbers = new int[]{
		1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000
			
	};
	
	public GUIStyle prev;
    public GUIStyle next;


	void Awake()
	{		
		// Starts the pulsing of the unlock-all button only while that purchase has not succeeded.
		if(PlayerPrefs.GetInt("isUnlockAllTrucksSuccessful") == 0)
		{
			scaleIn();
		}
	}
	
		// Use this for initialization
	void Start ()
	{		
		// Runs before the lookups below, so the intro tweens start on the first frame.
		anim();
		
		SetGUIScale();
		
		// Each Find here needs an object with exactly this name in the scene; otherwise reading
		// guiText from the null result throws.
		TOTAL_SCORE = GameObject.Find("TOTAL_SCORE").guiText;
		TOTAL_SCORE.fontSize = Mathf.RoundToInt(0.03f * Screen.width);
		
		TOTAL_SCORE.text = "" + PlayerPrefs.GetInt(gameEnum.Score);	
		
		TotalScore = PlayerPrefs.GetInt(gameEnum.Score);

		CAR_PRICE = GameObject.Find("CAR_PRICE").guiText;
		CAR_PRICE.fontSize = Mathf.RoundToInt(0.04f * Screen.width);
				
		lock2 = GameObject.Find("lock2");
		lock3 = GameObject.Find("lock3");
		lock4 = GameObject.Find("lock4");
		lock5 = GameObject.Find("lock5");
		
		// Marks the current page in the shared GameManager; checkForCarUnlock and MovementControl
		// later overwrite it.
		GameManager.Instance.currentState = PageState.UPGRADE;
		
		// Page actions run only when the gameConfigs instance exists.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.OTHER_page);
		}

	}
	
	/// <summary>
	/// Called by name as an iTween onComplete target from anim, so renaming it breaks the callback.
	/// </summary>
	void btnsnd()
	{
		Menusounds.mee.btnsndplay();
	}

	void titlesnd()
	{
		Menusounds.mee.titlesndplay();
	}
	
	/// <summary>
	/// Runs on every OnGUI call. For a locked vehicle at index 1 to 4, it slides the buy button,
	/// coin base and price to x 0.41 to 0.49 in viewport space. For index 0, an owned vehicle or
	/// any other index, it slides them to x 1.4, past the right edge.
	/// </summary>
	void checkToShowBuyBTN()
	{
		if(clickCount == 0)
		{
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}
		else if(clickCount == 1 && PlayerPrefs.GetInt("Car2") == 0)
		{
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 0.41f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 0.42f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 0.49f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}
		else if(clickCount == 2 && PlayerPrefs.GetInt("Car3") == 0)
		{
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 0.41f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 0.42f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 0.49f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}
		else if(clickCount == 3 && PlayerPrefs.GetInt("Car4") == 0)
		{
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 0.41f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 0.42f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 0.49f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}
		else if(clickCount == 4 && PlayerPrefs.GetInt("Car5") == 0)
		{
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 0.41f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 0.42f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 0.49f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}
		else
		{
			iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(TEX_COINSBASE.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
			iTween.MoveTo(CAR_PRICE.gameObject, iTween.Hash("x", 1.4f, "time", 1, "delay", 0.3f, "volume",1.0, "easeType", "easeOutExpo"));
		}

		// Hides each lock icon whose vehicle has been bought.
		if(PlayerPrefs.GetInt("Car2") == 1)
		{
			lock2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Car3") == 1)
		{
			lock3.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Car4") == 1)
		{
			lock4.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Car5") == 1)
		{
			lock5.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows the price of the current locked vehicle, or an empty string for index 0 or an owned
	/// one. The strings must match the amounts checkForCarUnlock deducts: 5000, 15000, 25000 and
	/// 50000.
	/// </summary>
	void GetCarPrice()
	{
		switch (clickCount)
		{
			case 0:
				CAR_PRICE.text = "";
				break;
			case 1:
				if(PlayerPrefs.GetInt("Car2") == 1)
				{
					CAR_PRICE.text = "";
				}
				else
				{
					CAR_PRICE.text = "5000";
				}
				break;
			case 2:
				if(PlayerPrefs.GetInt("Car3") == 1)
				{
					CAR_PRICE.text = "";
				}
				else
				{
					CAR_PRICE.text = "15000";
				}
				break;
			case 3:
				if(PlayerPrefs.GetInt("Car4") == 1)
				{
					CAR_PRICE.text = "";
				}
				else
				{
					CAR_PRICE.text = "25000";
				}
				break;
			case 4:
				if(PlayerPrefs.GetInt("Car5") == 1)
				{
					CAR_PRICE.text = "";
				}
				else
				{
					CAR_PRICE.text = "50000";
				}
				break;
		}
		
	}
	
	/// <summary>
	/// Replaces any references set in the inspector with scene lookups by name, then rescales each
	/// texture.
	/// </summary>
	void SetGUIScale()
	{
	
		TEX_TOTAL_SCORE = GameObject.Find("TEX_TOTAL_SCORE").guiTexture;
		SetToScaleController(TEX_TOTAL_SCORE);
		
		BTN_BUY = GameObject.Find("BTN_BUY").guiTexture;
		SetToScaleController(BTN_BUY);
		
		TEX_COINSBASE = GameObject.Find("TEX_COINSBASE").guiTexture;
		SetToScaleController(TEX_COINSBASE);
		
		BTN_STORE = GameObject.Find("BTN_STORE").guiTexture;
		SetToScaleController(BTN_STORE);
	}
	
	/// <summary>
	/// Rebuilds the pixel inset at origin 0,0 from ScaleController.scaledRect, using the texture's
	/// current width and height.
	/// </summary>
	public void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	/// <summary>
	/// Each button is first made active, then set invisible and six times its size instantly (time
	/// 0). It then moves, shrinks and fades in. The title starts at 0.1 s and the buttons at 0.4 s,
	/// and each fade calls titlesnd or btnsnd on this object when it completes.
	/// </summary>
	private void anim()
	{		
		homebtn.SetActive(true);		
		iTween.FadeTo(homebtn,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(homebtn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		BTN_UNLOCK_TRUCKS.SetActive(true);		
		iTween.FadeTo(BTN_UNLOCK_TRUCKS,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(BTN_UNLOCK_TRUCKS,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		Back_btn.SetActive(true);		
		iTween.FadeTo(Back_btn,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(Back_btn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		moregamesbtn.SetActive(true);		
		iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(moregamesbtn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		titlesel.SetActive(true);
		iTween.FadeTo(titlesel,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(titlesel,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		
		iTween.MoveTo(titlesel,iTween.Hash("y",18,"time",0.3,"delay",0.1));
		iTween.ScaleTo(titlesel,iTween.Hash("x",1,"y",1,"time",0.3,"delay",0.1,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(titlesel,iTween.Hash("alpha",1,"time",0.1,"delay",0.1,"easeType","easeOutCubic","onComplete","titlesnd","OnCompleteTarget", this.gameObject));
		
		iTween.MoveTo(homebtn,iTween.Hash("y",13.5,"time",0.3,"delay",0.4,"easeType","easeOutCubic"));
		iTween.ScaleTo(homebtn,iTween.Hash("x",0.8,"y",0.8,"time",0.3,"delay",0.4,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(homebtn,iTween.Hash("alpha",1,"time",0.1,"delay",0.4,"onComplete","btnsnd","OnCompleteTarget", this.gameObject));		
		
		iTween.MoveTo(BTN_UNLOCK_TRUCKS,iTween.Hash("y",13.3,"time",0.3,"delay",0.4,"easeType","easeOutCubic"));
		iTween.ScaleTo(BTN_UNLOCK_TRUCKS,iTween.Hash("x",0.8,"y",0.8,"time",0.3,"delay",0.4,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(BTN_UNLOCK_TRUCKS,iTween.Hash("alpha",1,"time",0.1,"delay",0.4,"onComplete","btnsnd","OnCompleteTarget", this.gameObject));		
		
		iTween.MoveTo(Back_btn,iTween.Hash("y",18.67,"time",0.3,"delay",0.4,"easeType","easeOutCubic"));
		iTween.ScaleTo(Back_btn,iTween.Hash("x",1,"y",1,"time",0.3,"delay",0.4,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(Back_btn,iTween.Hash("alpha",1,"time",0.1,"delay",0.4,"onComplete","btnsnd","OnCompleteTarget", this.gameObject));
		
		iTween.MoveTo(moregamesbtn,iTween.Hash("y",13.5,"time",0.3,"delay",0.4,"easeType","easeOutCubic"));
		iTween.ScaleTo(moregamesbtn,iTween.Hash("x",0.8,"y",0.8,"time",0.3,"delay",0.4,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",1,"time",0.1,"delay",0.4,"onComplete","btnsnd","OnCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Buys the vehicle at clickCount 1 to 4; index 0 falls through and nothing happens. Example:
	/// 20000 coins at index 2 leaves 5000, sets Car3 to 1 and adds one to carsUnlocked. Without
	/// enough coins, the state becomes INSUFFICIENT_MONEY and the press animation ends by loading
	/// the "Store" scene.
	/// </summary>
	public void checkForCarUnlock()
	{
		switch (clickCount) 
		{
		
			case 1:
				if(TotalScore >= 5000)
				{
					TotalScore = TotalScore - 5000;
					PlayerPrefs.SetInt(gameEnum.Score, TotalScore);
					
					// Drops the buy button to y -1, below the view, after 0.9 s.
					iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("y", -1, "time", 0.5, "delay", 0.9, "volume",1.0));
					
					PlayerPrefs.SetInt("Car2", 1);
					
					// Running count of purchased vehicles, kept separately from the CarN flags.
					int noOfCarsUnlocked = PlayerPrefs.GetInt("carsUnlocked");
					noOfCarsUnlocked++;
					PlayerPrefs.SetInt("carsUnlocked", noOfCarsUnlocked);
				}
				else
				{
					GameManager.Instance.currentState = PageState.INSUFFICIENT_MONEY;
					// Index 0 overrides the 1 set by MovementControl just before, so the pending
					// tween completion loads the level.
					SetToActiveButton(BTN_BUY.gameObject, "Store", 0);
				}
				 
				Debug.Log("SelectedVehicle.SharedInstance.selectedVehicleNo >>") ;
				break;
			case 2:
				Debug.Log("cOins >>"+TotalScore) ;
				if(TotalScore >= 15000)
				{
					TotalScore = TotalScore - 15000;
					PlayerPrefs.SetInt(gameEnum.Score, TotalScore);
					
					iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("y", -1, "time", 0.5, "delay", 0.9, "volume",1.0));
					
					PlayerPrefs.SetInt("Car3", 1);
					
					int noOfCarsUnlocked = PlayerPrefs.GetInt("carsUnlocked");
					noOfCarsUnlocked++;
					PlayerPrefs.SetInt("carsUnlocked", noOfCarsUnlocked);
				}
				else
				{
					GameManager.Instance.currentState = PageState.INSUFFICIENT_MONEY;
					SetToActiveButton(BTN_BUY.gameObject, "Store", 0);
				}
				 
				 break;
			case 3:
				if(TotalScore >= 25000)
				{
					TotalScore = TotalScore - 25000;
					PlayerPrefs.SetInt(gameEnum.Score, TotalScore);
					
					iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("y", -1, "time", 0.5, "delay", 0.9, "volume",1.0));
					
					PlayerPrefs.SetInt("Car4", 1);
					
					int noOfCarsUnlocked = PlayerPrefs.GetInt("carsUnlocked");
					noOfCarsUnlocked++;
					PlayerPrefs.SetInt("carsUnlocked", noOfCarsUnlocked);
				}
				else
				{
					GameManager.Instance.currentState = PageState.INSUFFICIENT_MONEY;
					SetToActiveButton(BTN_BUY.gameObject, "Store", 0);
				}
				 break;
			case 4:
				if(TotalScore >= 50000)
				{
					TotalScore = TotalScore - 50000;
					PlayerPrefs.SetInt(gameEnum.Score, TotalScore);
					
					iTween.MoveTo(BTN_BUY.gameObject, iTween.Hash("y", -1, "time", 0.5, "delay", 0.9, "volume",1.0));
					
					PlayerPrefs.SetInt("Car5", 1);
					
					int noOfCarsUnlocked = PlayerPrefs.GetInt("carsUnlocked");
					noOfCarsUnlocked++;
					PlayerPrefs.SetInt("carsUnlocked", noOfCarsUnlocked);
				}
				else
				{
					GameManager.Instance.currentState = PageState.INSUFFICIENT_MONEY;
					SetToActiveButton(BTN_BUY.gameObject, "Store", 0);
				}
				 break;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Once unlock-all has succeeded, its button is hidden on every frame.
		if(PlayerPrefs.GetInt("isUnlockAllTrucksSuccessful") == 1)
		{
			BTN_UNLOCK_TRUCKS.SetActive(false);
			once = true;
		}
		
		// Re-read each frame, so coins changed by a purchase here or elsewhere show at once.
		TOTAL_SCORE.text = "" + PlayerPrefs.GetInt(gameEnum.Score);
		
		TotalScore = PlayerPrefs.GetInt(gameEnum.Score);
		
		
			
		// Resetting truckVisitCount to 0 keeps the dialog from being created again on the next
		// frame.
		if(GameManager.Instance.truckVisitCount > 2 && PlayerPrefs.GetInt("isUnlockAllTrucksSuccessful") == 0)
		{
			MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Trucks", "Do you want to Unlock All Trucks?");
			dialog.OnComplete += OnDialogClose;	
			
			Debug.Log("show trucks popoup");
			GameManager.Instance.truckVisitCount = 0;
		}
	
		// Escape (the Android back key) returns to the level selection scene and counts the visit.
		if(Input.GetKeyDown (KeyCode.Escape))
        {
			Application.LoadLevel("levelselectionpage");
			GameManager.Instance.levelVisitCount++;
		}
		
	// Physics taps on colliders named "nxt" and "prev" within 7 units of the camera; they move
	// Bikes the same way the GUI arrows in OnGUI do.
	if(Input.GetMouseButtonDown(0))
	{
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            if(Physics.Raycast(ray,out hit,7)) {

                if(hit.transform.name == "nxt" && clickCount < 4) {
                    clickCount++;
                    iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.5f));
                }
                // Stepping back to index 0 moves to x 0. Otherwise the move is relative: from
                // index 3 at x -90, prev goes to -60, which equals 2 * -30 only if the earlier
                // move has finished.
                if(hit.transform.name == "prev" && clickCount > 0) {
                     clickCount--;
                    if(clickCount < 1)
					{
						iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * increase, "time", 0.1));
					}
					else
					iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase, "time", 0.1));
                    
                }
            }
            
	}
	
	// The same click is also tested against the buy and store textures in screen pixels.
	if(Input.GetMouseButtonDown(0))
	{
		MovementControl(Input.mousePosition);
	}
	}
	
	private void MovementControl(Vector2 position)
	{
		// Plays the press animation with index 1, which loads nothing, then tries the purchase.
		if(BTN_BUY.GetScreenRect().Contains(position))
		{
			Debug.Log("Buy pressed");
			
			SetToActiveButton(BTN_BUY.gameObject, "", 1);
			
			checkForCarUnlock();
		}
		
		// Tapping the store texture switches to the store scene at once.
		if(BTN_STORE.GetScreenRect().Contains(position))
		{
			GameManager.Instance.currentState = PageState.STORE_UPGRADE;
			Application.LoadLevel("store");
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, so the price text and buy-widget tweens are reissued
	/// on each call.
	/// </summary>
	void OnGUI()
	{
		GetCarPrice();

		
		checkToShowBuyBTN();
		
		// The next arrow shows only while clickCount is 3 or less, so it can never go past 4. Its
		// square side is Screen.width / 15.
		if(clickCount <= 3 && GUI.Button(new Rect((Screen.width/1.15f), (Screen.height/1.85f), Screen.width/15, Screen.width/15), "", next))
		{
			Debug.Log("this is one");
			if(increment >= 360)
			{
			}

			clickCount++;
			if(clickCount >= 5)
			{
				clickCount=0;
			}
			// Moves to an absolute position, e.g. index 2 goes to x -60.
			iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.5f));
		}
		// The prev arrow shows only when clickCount is above 0; its movement matches the "prev"
		// tap handling in Update.
		if(clickCount > 0 && GUI.Button(new Rect((Screen.width/9.2f),(Screen.height/1.85f) , Screen.width/15, Screen.width/15), "	", prev))
		{
			if(increment <= -360)
			{
				increment = 0;
			}
			clickCount--;
			if(clickCount < 1)
			{
				iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * increase, "time", 0.5));
			}
			else
				iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase, "time", 0.5f));
		}
	}
	
	/// <summary>
	/// scaleIn and scaleOut reschedule each other every 0.4 s. The button alternates between 0.7
	/// and 0.8 scale only while the unlock-all flag is 0, but the rescheduling goes on regardless.
	/// </summary>
	private void scaleIn()
	{
		Invoke("scaleOut",0.4f);

		if(PlayerPrefs.GetInt("isUnlockAllTrucksSuccessful") == 0)
		{
			iTween.ScaleTo(GameObject.Find("BTN_UNLOCK_TRUCKS").gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time",0.8f,"delay",1.5f));
		}
	}
	
	private void scaleOut()
	{
		Invoke("scaleIn",0.4f);

		if(PlayerPrefs.GetInt("isUnlockAllTrucksSuccessful") == 0)
		{
			iTween.ScaleTo(GameObject.Find("BTN_UNLOCK_TRUCKS").gameObject,iTween.Hash("x",0.8f,"y",0.8f,"time",0.8f,"delay",1.5f));
		}
	}
	
	/// <summary>
	/// YES starts a Google Play purchase of allSkus[1]. The result is not handled here; Update only
	/// reacts to the isUnlockAllTrucksSuccessful pref.
	/// </summary>
	private void OnDialogClose(MNDialogResult result) 
	{
		switch(result) 
		{
			case MNDialogResult.YES:
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
				Debug.Log("Yes button pressed");
				break;
			case MNDialogResult.NO:
				Debug.Log("No button pressed");
				break;
		}
	}
	
	/// <summary>
	/// Set by SetToActiveButton and read when its tween completes; the last call before completion
	/// decides which scene, if any, loads.
	/// </summary>
	string loadLevelName;
	int currentIndex;
	
	/// <summary>
	/// Tweens the object's scale twice, the second time ending in RequestToLoadLevel on this
	/// object.
	/// </summary>
	private void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
	{
		loadLevelName = loadLevel;
		currentIndex = cIndex;
 
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02,"y", -0.02, "time", 0.1, "delay", 0.1,"easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0,"y", 0, "time", 0.1, "delay", 0.2,"easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel","onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Index 0 loads loadLevelName; index 1 only ends the press animation.
	/// </summary>
	private void RequestToLoadLevel()
	{
 
		switch (currentIndex) 
		{ 
			case 0:
				Application.LoadLevel(loadLevelName);
				break;
			case 1:
				break; 
		}
	}
}

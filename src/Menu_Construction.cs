using UnityEngine;

public class Menu_Construction : MonoBehaviour {

    public GUITexture BTN_SETTINGS;
    public GUITexture BTN_PLAY;
    public GUITexture BTN_MORE_GAMES;
    public GUITexture BTN_SHARE;
    public GUITexture BTN_SIGN_UP;
    public GUITexture BTN_STORE;
    public GUITexture TEX_TITLE;
    public GUITexture TEX_TITLE_BG;
    public GUITexture TEX_TOTAL_SCORE;
    public GUITexture BTN_REMOVE_ADS;
    public GUITexture RATE_US;
    int TotalScore1;
    public GUIText TotalScore;	
    int currentIndex;
    string loadLevelName;
	void Start()
	{
		scaleIn();
        SetGUIScale();
        menuBtnAnimations();
		GameManager.Instance.currentState = PageState.MAIN_MENU;
		
		TotalScore1 = PlayerPrefs.GetInt(gameEnum.Score);
        TotalScore.text = "" + TotalScore1;
		if(gameConfigs.mee != null)
		{
		gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
	}
	
	void Update()
	{
		
		TotalScore1 = PlayerPrefs.GetInt(gameEnum.Score);
		TotalScore.text = "" + TotalScore1;
		
		
                if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
        
    }
	
    void SetGUIScale()
    {

        BTN_REMOVE_ADS = GameObject.Find("BTN_REMOVE_ADS").guiTexture;
        SetToScaleController(BTN_REMOVE_ADS);

        TEX_TITLE_BG = GameObject.Find("TEX_TITLE_BG").guiTexture;
        SetToScaleController(TEX_TITLE_BG);
        TEX_TITLE = GameObject.Find("TEX_TITLE").guiTexture;
        SetToScaleController(TEX_TITLE);
        BTN_PLAY = GameObject.Find("BTN_PLAY").guiTexture;
        SetToScaleController(BTN_PLAY);
        BTN_SETTINGS = GameObject.Find("BTN_SETTINGS").guiTexture;
        SetToScaleController(BTN_SETTINGS);
        TEX_TOTAL_SCORE = GameObject.Find("TEX_TOTAL_SCORE").guiTexture;
        SetToScaleController(TEX_TOTAL_SCORE);
        RATE_US = GameObject.Find("RATE_US").guiTexture;
        SetToScaleController(RATE_US);
        BTN_MORE_GAMES = GameObject.Find("BTN_MORE_GAMES").guiTexture;
        SetToScaleController(BTN_MORE_GAMES); 

        BTN_STORE  = GameObject.Find("BTN_STORE").guiTexture;
        SetToScaleController(BTN_STORE);
        
        TotalScore = GameObject.Find("TOTAL_SCORE").guiText;
        TotalScore.fontSize = Mathf.RoundToInt( 0.03f * Screen.width);
    
    }

    public void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(0, 0,  guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
    void scaleIn()
    {
        Invoke("scaleOut", 0.4f);
		
        iTween.ScaleTo(GameObject.Find("BTN_REMOVE_ADS").gameObject, iTween.Hash("x",0f,"y",0f,"time",0.8f,"delay",0f));		
		
		
    }

    void scaleOut()
    {
        Invoke("scaleIn", 0.4f);
        iTween.ScaleTo(GameObject.Find("BTN_REMOVE_ADS").gameObject, iTween.Hash("x",0.02f,"y",0.02f,"time",0.8f,"delay",0f));		
		
		
    }

    void  menuBtnAnimations()
    {
        iTween.MoveTo(GameObject.Find("TEX_TITLE").gameObject, iTween.Hash("y",0.22,"time",0.5,"delay",0 ,"easeType", "easeOutCubic"));
        iTween.ScaleTo(GameObject.Find("TEX_TITLE").gameObject, iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype", "easeOutSine","islocal",true));
        iTween.MoveTo(GameObject.Find("BTN_SETTINGS").gameObject, iTween.Hash("x",0.05,"time",0.2f,"delay",1 ,"easetype", "easeOutExpo"));

        iTween.MoveTo(GameObject.Find("RATE_US").gameObject, iTween.Hash("x",0.15 ,"time",0.2f,"delay",0.8 ,"easetype", "easeOutExpo"));

        iTween.MoveTo(GameObject.Find("BTN_PLAY").gameObject, iTween.Hash("x",0.275 ,"time",0.2f,"delay",0.6 ,"easetype","easeOutExpo"));

        iTween.MoveTo(GameObject.Find("BTN_MORE_GAMES").gameObject, iTween.Hash("x",0.5 ,"time",0.2f,"delay",0.4 ,"easetype", "easeOutExpo"));
	
		
    }


    void clickcontrol(Vector2 pos)
    {
       
        if(BTN_STORE.GetScreenRect().Contains(pos))
        {

			Application.LoadLevel("Store");
			
			GameManager.Instance.currentState = PageState.STORE_MAIN_MENU;
            SetToActiveButton(BTN_STORE.gameObject,"",1);

        }

        if (BTN_PLAY.GetScreenRect().Contains(pos))
        {

			Application.LoadLevel("levelselectionpage");
            SetToActiveButton(BTN_PLAY.gameObject,"",1);

            GameManager.Instance.levelVisitCount = GameManager.Instance.levelVisitCount + 1;
        }

        if (BTN_SETTINGS.GetScreenRect().Contains(pos))
        {
			
		Application.LoadLevel("settingsnew");
            SetToActiveButton(BTN_SETTINGS.gameObject,"",1);

        }
        if (RATE_US.GetScreenRect().Contains(pos))
        {
            Debug.Log("RATE_US");
            SetToActiveButton(RATE_US.gameObject, "", 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.obrono.constructiontrucksimulator&hl=en");
        }

        if (BTN_MORE_GAMES.GetScreenRect().Contains(pos))
        {
            Debug.Log("BTN_MORE_GAMES");
            SetToActiveButton(BTN_MORE_GAMES.gameObject, "", 1);
            gameConfigs.moreGames();
        }

        if (BTN_REMOVE_ADS.GetScreenRect().Contains(pos))
		{
			
			Debug.Log("BTN_REMOVE_ADS");
            SetToActiveButton(BTN_REMOVE_ADS.gameObject, "", 1);

            #if UNITY_ANDROID
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
				
            #endif
		}


    }

    public void SetToActiveButton(GameObject gObject,string loadLevel,int cIndex)
    {

        loadLevelName = loadLevel;
        currentIndex = cIndex;
		
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",-0.02,"y",-0.02,"time",0.1,"delay",0.1,"easetype","easeInOutQuart"));			
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",0,"y",0,"time",0.1,"delay",0.2,"easetype","easeInOutQuart","onComplete", "RequestToLoadLevel", "onCompleteTarget", this.gameObject));	
		
		
		
    }
	
}

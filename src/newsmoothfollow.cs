/*
 * Spawns the selected truck at a marker, moves the camera to one of three views picked each frame
 * from JControlledCar's static camview, and runs the level countdown. The countdown starts from
 * selectlevel.kkmaxtime and is shown beside a goods label. Start sets the countdown to zero and
 * hides the timer patch. The first OnGUI after JControlledCar.started turns true resets startTime,
 * so time counts from the start of play rather than from scene load. When the truck blasts, Update
 * disables this component and slows time briefly.
 */
using UnityEngine;
using System;

public class newsmoothfollow : MonoBehaviour
{
	public Transform Player1;
	private float distance = 21.0f;
	private float height = 16.0f;
	public float smooth1= 6.0f;
	public float heightDamping;
	public float rotationDamping;
	public Vector3 relCameraPos; 
    private float relCameraPosMag;  
    private Vector3 newPos; 
	public static int totalLoadCount;
	int camviewvalue;
	public Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;
	GUITexture drivertex;
	GameObject truck;
    public static string selectedtruck;     
	public float angle;
	GameObject playerpos;
	/// <summary>
	/// Default in seconds, replaced in Start by the level's time limit.
	/// </summary>
	float initTime=1200f;
	int totalTime;
	public static int kktotalTime;
	string timstring;
	int maxnumgoodss;
	int minnumgoodss;
	public string[] loads;
	GUITexture timepatch;
	newsmoothfollow script;
	public static float startTime;
	public static float restSeconds = 0;
    public static int roundedRestSeconds;
    int  displaySeconds;
    int displayMinutes;
    int  countDownSeconds;
    string   text;
    Font    myFont;
	/// <summary>
	/// One-shot flag so the timer reset in OnGUI happens only on the first event after play starts.
	/// </summary>
	bool gamestarted = true;
    GUIStyle    myStyle = new GUIStyle();
    public static bool isnotReset = true; 
    // Use this for initialization
       void Start ()
    {
		 initTime=selectlevel.kkmaxtime;
		 timepatch=GameObject.Find("timerpatch").guiTexture;
		 guiControl.buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width,timepatch.gameObject.guiTexture.pixelInset.height,1280,480);
		 // Width and height both divide Screen.width, so the patch scales with screen width only.
		 timepatch.pixelInset = new Rect(Screen.width/2.11f,Screen.height/1.12f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		 timepatch.gameObject.SetActive(false);
		 camviewvalue=1;
		// For two seconds smooth1 is 2 instead of 6.
		StartCoroutine (wait (2f));
		
		
		JControlledCar.started=false;
        ResetTimer ();
		
		playerpos =GameObject.Find("Playerpos");
		selectedtruck=selectedBikeData.selectedbike;
        // With no bike selected, the prefab named "truck3" is spawned instead.
        if(selectedtruck==null){
		  selectedtruck="truck3";
			print("kkkkkkkkkkk");
		}
		truck = Instantiate (Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position=playerpos.transform.position;
		truck.transform.rotation=playerpos.transform.rotation;
		// The camera target is looked up by the name "truck", not taken from the spawned instance.
		Player1 = GameObject.Find("truck").transform;
		myFont = Resources.Load("verdana") as Font;
    }	
      System.Collections.IEnumerator wait(float sec)
  	{
		smooth1=2f;
  		yield return new WaitForSeconds(sec);
		smooth1=6f;
				if(JControlledCar.currentlevel==1){
		}
  		
  	}
		System.Collections.IEnumerator waitToRemoveHelp()
  	{
  		
		//when the gui texture help is to be removed
  		
		yield return new WaitForSeconds(3f);
  	}

	// Update is called once per frame
	void Update ()
    {
		if(JControlledCar.started){
				timepatch.gameObject.SetActive(true);
		}
		camviewvalue = JControlledCar.camview;	
		driverposition = JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
		if(camviewvalue==1){
			// The lerp factor 3*deltaTime closes about 5% of the gap per frame at 60 fps, so the
			// chase view trails smoothly.
			transform.position =Vector3.Lerp(transform.position,JControlledCar.CubeCamara.transform.position,3f*Time.deltaTime);
			transform.LookAt (Player1);
		}
		else if(camviewvalue==2){
			// Cam sets the rotation by looking at the truck from its own point, and the next lines
			// then replace only the position with the driver seat.
			Cam();
			camview1=driverposition;
			transform.position = driverposition;
			camera.fieldOfView=60f;
			
		}
		else{
			transform.position =Vector3.Lerp(transform.position,JControlledCar.topviewcamera.transform.position,3f*Time.deltaTime);
			transform.LookAt (Player1);
		}
	   // relCameraPosMag is not assigned in this class, so it is 0 and cameraFinish is the truck
	   // position itself.
	   Vector3 cameraStart = Player1.position + relCameraPos; 
       Vector3 cameraFinish = Player1.position + Vector3.up * relCameraPosMag; 
 
       Vector3[] checkPoints = new Vector3[5]; 
       checkPoints[0] = cameraStart; 
       checkPoints[1] = Vector3.Lerp(cameraStart, cameraFinish, 0.25f); 
       checkPoints[2] = Vector3.Lerp(cameraStart, cameraFinish, 0.5f); 
       checkPoints[3] = Vector3.Lerp(cameraStart, cameraFinish, 0.75f);
       checkPoints[4] = cameraFinish; 
 
       foreach (Vector3 point in checkPoints) 
       { 
           // ViewingPosCheck returns true for any point, so the loop stops at checkPoints[0] and
           // newPos becomes cameraStart.
           if (ViewingPosCheck(point)) 
               break; 
       } 
			// while the truck is blasting
			if (Drag2.truckblast) {
				script = GetComponent<newsmoothfollow> ();
				script.enabled = false;
				// Disabling the component stops Update, so this starts only once, while the
				// coroutine keeps running. WaitForSeconds uses scaled time, so at half speed the
				// slowdown lasts four real seconds.
				StartCoroutine (waitforslow (2f));	
			}
	}
    System.Collections.IEnumerator	waitforslow(float sec){
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(sec);
		Time.timeScale = 1f;
}
    bool ViewingPosCheck (Vector3 checkPos) 
    {
		newPos = checkPos;
		return true;
	} 
    void SmoothLookAt ()
    {
		if(!Drag2.truckblast){
		// The aim point is 10 units past the truck along world z.
		Vector3 relativePos=new Vector3(Player1.position.x,Player1.position.y,Player1.position.z+10);
		Vector3 dir2=relativePos-transform.position;
		Quaternion targetRotation = Quaternion.LookRotation(dir2, Vector3.up);
				transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, smooth1 * Time.deltaTime);
		}
    }

   	/// <summary>
   	/// OnGUI runs for several GUI events per frame, so this timer math and any LevelFail call
   	/// repeat on each event.
   	/// </summary>
   	void OnGUI () {
		if(JControlledCar.started){
		if(gamestarted)
		{
			gamestarted = false;
			ResetTimer ();
		}
         
        
        myStyle.font        = myFont;
        myStyle.normal.textColor = Color.white;
		myStyle.fontSize = Screen.height / 28;
        myStyle.fontStyle   = FontStyle.Bold;
		float t=Time.time-startTime;
		// With initTime 120 and t = 45.4, totalTime is round(74.6) = 75, shown as "01:15".
		totalTime=(int)Mathf.Round(initTime-t);
		kktotalTime=totalTime;
		if(totalTime<=0)
		{
			totalTime=0;
			kktotalTime=0;
			JControlledCar.LevelFail();
		}
		restSeconds =  countDownSeconds-t;
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		text = timeconverting(roundedRestSeconds);
		timstring=timeconverting(totalTime);
		// currentlevel is 1-based and must index within both goods arrays.
		maxnumgoodss=selectlevel.maxgoods[JControlledCar.currentlevel-1];
		minnumgoodss=selectlevel.mingoods[JControlledCar.currentlevel-1];
		GUI.Label(new Rect(Screen.width / 2.04f, Screen.height / 22, Screen.width / 3, Screen.height / 2), timstring, myStyle);
		GUI.Label (new Rect (Screen.width/10.05f, Screen.height/25f, 200, 100), "Goods: "+minnumgoodss.ToString()+" / "+maxnumgoodss.ToString(), myStyle);
		}
    }
	
	string timeconverting(int tottim){
		int sec=Math.Abs(tottim%60);
		// Taking Abs of each part drops the sign. For -75, -75 % 60 = -15 and -75 / 60 = -1, which
		// gives "01:15".
		int min=Math.Abs(tottim/60);
		return string.Format ("{0:00}:{1:00}", min, sec);
	}
    /// <summary>
    /// startTime is static, so any caller restarts the countdown for every instance.
    /// </summary>
    public static void ResetTimer ()
    {
        startTime   = Time.time;
    }
	void Cam ()
    {
		if (!Player1) return;
		
		if(!Drag2.truckblast){
		// The -173 offset turns the wanted yaw nearly opposite the truck's. Subtracting the
		// rotated forward times distance therefore places the point about 21 units ahead of the
		// truck's facing. A damping of 0 leaves that axis where it is.
		float wantedRotationAngle = Player1.eulerAngles.y-173f;
		float wantedHeight = Player1. position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
 
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);
        
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			transform.position = Player1.position;
			transform.position -= currentRotation * Vector3.forward * distance;
		transform.position=new Vector3(transform.position.x, currentHeight-0.4f, transform.position.z+1);
		// Always look at Player1.
			
		transform.LookAt(Player1);
		}
	}
}

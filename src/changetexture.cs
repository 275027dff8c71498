/*
 * Drives an on-screen gear shifter: a knob drawn over the gearset background flips between up and
 * down when swiped, setting the static swipegear flag and showing JControlledCar's reverse camera
 * while down. Mouse input stores press and release points that Update compares, and touch input on
 * gearset compares the touch start with the live touch and also advances the tutorial counter
 * Tcount.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {

	
	public static bool  swipegear = false;
	public GameObject gear;
	public GUITexture gearset;
	bool isclicked=false;
	Vector2 pos1 = new Vector2 (0,0);
	Vector2 pos2 = new Vector2 (0,0);
	bool isup;
	bool isdown;
	public static bool park;
	bool isright; 
	GameObject reversecamera1;
  private static bool yesornot;
	GameObject breaklight;
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = true;

	      gear.AddComponent<GUITexture>().texture=Resources.Load("Up") as Texture2D;
		
		// Both sizes come from the screen width with integer division; at 1280 wide the background
		// is 160 by 213 and the knob 106 square, placed at about 69.6, 142.
		gearset.guiTexture.pixelInset = new Rect(4.51f,0f,Screen.width/8,Screen.width/6);
				
		gear.guiTexture.pixelInset = new Rect(gearset.pixelInset.width/2.3f,gearset.pixelInset.height/1.5f,Screen.width/12,Screen.width/12);
		swipegear  = false;
		park =false;
	}
	
	// Update is called once per frame
	void Update () {

		////************************ swipe gear button
		if(pos1.y - pos2.y > 75 && isright==false && swipegear == false )
		{
			// Reached when the mouse was released more than 75 pixels below where it was pressed.
			// pos1 and pos2 keep their values after release, so swipegear is what stops this from
			// repeating every frame.
			print ("down swipe");
			gear.guiTexture.texture=Resources.Load("Down") as Texture2D;
			gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x,-gearset.guiTexture.pixelInset.height/10.85f,Screen.width/12,Screen.width/12);
			isdown=true;
			isup=false;
			swipegear  = true;
			JControlledCar.reversecamera1.gameObject.SetActive(true);
		}
		else if(pos1.y - pos2.y < -80 && isright==false && swipegear == true )
		{
			print ("up");
			gear.guiTexture.texture=Resources.Load("Up") as Texture2D;
			gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/1.5f,Screen.width/12,Screen.width/12);
			isup=true;
			isdown=false;
			swipegear  = false;
			JControlledCar.reversecamera1.gameObject.SetActive(false);
		}
		if(Input.touches.Length <= 0) {
		} else { // If there are one or more touches
			// Touch shifting is ignored until Tcount reaches 4; the mouse tests above have already
			// run this frame.
			if(PlayerPrefs.GetInt("Tcount") < 4) return;
			for(int i = 0; i < Input.touchCount; ++i)
			{
				if(gearset.guiTexture.HitTest(Input.GetTouch(i).position)){
					print("change gear....");
					if(Input.GetTouch(i).phase == TouchPhase.Began){
						pos1 = Input.GetTouch(i).position;
						print("change gear....");						
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved){
						
						// Any downward move of 2 pixels or more from the touch start shifts down,
						// and this repeats on every Moved frame while the finger stays below that
						// point.
						if(pos1.y - Input.GetTouch(i).position.y  >= 2){
							if(JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount") >= 4){
								gear.guiTexture.texture=Resources.Load("Down") as Texture2D;
							}
						guiControl.buttoncalculations(gear.gameObject.guiTexture.pixelInset.width,gear.gameObject.guiTexture.pixelInset.height,1280,480);
						gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x,-gearset.guiTexture.pixelInset.height/8,Screen.width/12,Screen.width/12);
						isdown=true;
						isup=false;
						swipegear  = true;
						JControlledCar.reversecamera1.gameObject.SetActive(true);
						
						PlayerPrefs.SetInt("Tcount",5);
						JControlledCar.mee.tCount = 6;
						JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
						}
					}
					// This test runs for every touch phase, not only Moved. Shifting up needs a
					// completed tutorial or a Tcount of at least 5, which the down shift sets.
					if(pos1.y - Input.GetTouch(i).position.y  <= -2){
						if(JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount") >= 5){
							gear.guiTexture.texture=Resources.Load("Up") as Texture2D;
							gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/1.5f,Screen.width/12,Screen.width/12);
							isup=true;
							isdown=false;
							swipegear   = false;
							JControlledCar.reversecamera1.gameObject.SetActive(false);
							PlayerPrefs.SetInt("Tcount",6);
							JControlledCar.mee.tCount = 7;
							JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
						}
					}
					
				}
			}
		}
	}

	void OnMouseDown()
	{
		isclicked = true; 
		pos1 = Input.mousePosition;
		// Both points start equal, so Update sees no swipe until OnMouseUp records the release
		// point.
		pos2 = Input.mousePosition;
	}
	void OnMouseUp()
	{
		isclicked = false; 
		pos2 = Input.mousePosition;
	}
}

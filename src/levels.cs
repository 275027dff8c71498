/*
 * Draws a ten-button level-select menu with Unity's immediate-mode GUI and loads the chosen level
 * scene. Start reads the stored unlock count once. On each allowed press, OnGUI copies that
 * level's goods count and time limit from selectlevel's arrays into its static fields before
 * loading the scene, so those values are ready when the level starts.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	
	/// <summary>
	/// The unlocked level count kept in PlayerPrefs; LEVEL 1 always loads from this menu.
	/// </summary>
	int levelcompletecheck1;
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key was never saved, so on a fresh install only
		// LEVEL 1 loads. The value is read only here, so progress saved while this menu stays open
		// is not seen.
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI () 
	{
		// Buttons are each an eighth of the screen wide and tall, in columns at 1/6, 1/3 and 1/2
		// of the width. At 1280x720, r1 is 160x90 at (213, 90).
		Rect r1 = new Rect(Screen.width / 6, Screen.height / 8,Screen.width / 8, Screen.height / 8);
		Rect r2= new Rect(Screen.width / 3, Screen.height / 8,Screen.width / 8, Screen.height / 8);
		Rect r3= new Rect(Screen.width / 2, Screen.height / 8,Screen.width / 8, Screen.height / 8);
		Rect r4= new Rect(Screen.width / 6, Screen.height / 3.5f,Screen.width / 8, Screen.height / 8);
		Rect r5= new Rect(Screen.width / 3, Screen.height / 3.5f,Screen.width / 8, Screen.height / 8);
		Rect r6= new Rect(Screen.width / 2, Screen.height / 3.5f,Screen.width / 8, Screen.height / 8);
		Rect r7= new Rect(Screen.width / 6, Screen.height / 2.25f,Screen.width / 8, Screen.height / 8);
		Rect r8= new Rect(Screen.width / 3, Screen.height / 2.25f,Screen.width / 8, Screen.height / 8);
		Rect r9= new Rect(Screen.width / 2, Screen.height / 2.25f,Screen.width / 8, Screen.height / 8);
		// LEVEL 10 sits alone in a fourth row, under the middle column, at 720/1.6 = 450 on a
		// 720-pixel-high screen.
		Rect r10= new Rect(Screen.width / 3, Screen.height / 1.6f,Screen.width / 8, Screen.height / 8);
		
		if(GUI.Button(r1,"LEVEL 1")){
			selectlevel.goodscount=selectlevel.maxgoods[0];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[0];
			// Array index is the level number minus one, and the statics are set before LoadLevel
			// so the new scene reads this level's values.
			selectlevel.kkcurrentlevel = 1;
			Application.LoadLevel("LEVEL1");
		}
		if(GUI.Button(r2,"LEVEL 2")){
			// The test passes when the stored count is at least 2, and each later button repeats
			// it with its own number. With a stored 3, LEVEL 2 and 3 load and LEVEL 4 to 10 ignore
			// presses.
			if((levelcompletecheck1>1) || levelcompletecheck1==2){
			selectlevel.goodscount=selectlevel.maxgoods[1];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[1];
			selectlevel.kkcurrentlevel = 2;
			Application.LoadLevel("LEVEL2");
			}
		}
		if(GUI.Button(r3,"LEVEL 3")){
			if((levelcompletecheck1>2) || levelcompletecheck1==3){
			selectlevel.goodscount=selectlevel.maxgoods[2];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[2];
			selectlevel.kkcurrentlevel = 3;
			Application.LoadLevel("LEVEL3");
			}
		}
		if(GUI.Button(r4,"LEVEL 4")){
			if((levelcompletecheck1>3) || levelcompletecheck1==4){
			selectlevel.goodscount=selectlevel.maxgoods[3];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[3];
			selectlevel.kkcurrentlevel = 4;
			Application.LoadLevel("LEVEL4");
			}
		}
		if(GUI.Button(r5,"LEVEL 5")){
			if((levelcompletecheck1>4) || levelcompletecheck1==5){
			selectlevel.goodscount=selectlevel.maxgoods[4];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[4];
			selectlevel.kkcurrentlevel = 5;
			Application.LoadLevel("LEVEL5");
			}
		}
		if(GUI.Button(r6,"LEVEL 6")){
			if((levelcompletecheck1>5) || levelcompletecheck1==6){
			selectlevel.goodscount=selectlevel.maxgoods[5];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[5];
			selectlevel.kkcurrentlevel = 6;
			Application.LoadLevel("LEVEL6");
			}
		}
		if(GUI.Button(r7,"LEVEL 7")){
			if((levelcompletecheck1>6) || levelcompletecheck1==7){
			selectlevel.goodscount=selectlevel.maxgoods[6];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[6];
			selectlevel.kkcurrentlevel = 7;
			Application.LoadLevel("LEVEL7");
			}
		}
		if(GUI.Button(r8,"LEVEL 8")){
			if((levelcompletecheck1>7) || levelcompletecheck1==8){
			selectlevel.goodscount=selectlevel.maxgoods[7];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[7];
			selectlevel.kkcurrentlevel = 8;
			Application.LoadLevel("LEVEL8");
		}
		}
		if(GUI.Button(r9,"LEVEL 9")){
			if((levelcompletecheck1>8) || levelcompletecheck1==9){
			selectlevel.goodscount=selectlevel.maxgoods[8];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[8];
			selectlevel.kkcurrentlevel = 9;
			Application.LoadLevel("LEVEL9");
		}
		}
		if(GUI.Button(r10,"LEVEL 10")){
			// maxgoods and kkmaxtimearr need at least ten entries, or this press throws an index
			// error.
			if((levelcompletecheck1>9) || levelcompletecheck1==10){
			selectlevel.goodscount=selectlevel.maxgoods[9];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[9];
			selectlevel.kkcurrentlevel = 10;
			Application.LoadLevel("LEVEL10");
		}
		}
	}
}

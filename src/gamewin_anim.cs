/*
 * Builds the level-win screen: five objects are hidden and enlarged at once, then moved, shrunk
 * and faded in one after another. Meanwhile showRating turns the finish time and the remaining
 * goods into scores, which are added to the saved total and shown. The next level is then unlocked
 * if it is beyond the saved progress.
 */
using UnityEngine;

public class gamewin_anim : MonoBehaviour {
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject leaderboardbtn;
	public GameObject achivementsbtn;
	public GameObject gamewin_title;
	public TextMesh scoreDisp;
	public TextMesh BonusDisp;
	public TextMesh lvlscoreDisp;
	public TextMesh goodsscoreDisp;
	int unlocklevel;

	private float _totalSecs;

	int goodsscore;
	int levelscore;
	int timebonus;
	// Use this for initialization
	void Start () {
		anim();
	}
	
	void anim(){
	// A time of 0 applies alpha 0 and scale 6 immediately, giving the delayed tweens below their
	// starting state.
	iTween.FadeTo(homebtn,iTween.Hash("alpha", 0, "time", 0, "delay",0));
	iTween.ScaleTo(homebtn,iTween.Hash("x",6,"y",6, "time", 0, "delay", 0));
	
	iTween.FadeTo(moregamesbtn,iTween.Hash("alpha", 0, "time", 0, "delay",0));
	iTween.ScaleTo(moregamesbtn,iTween.Hash("x",6,"y",6, "time", 0, "delay", 0));
	
	iTween.FadeTo(leaderboardbtn,iTween.Hash("alpha", 0, "time", 0, "delay",0));
	iTween.ScaleTo(leaderboardbtn,iTween.Hash("x",6,"y",6, "time", 0, "delay", 0));
	
	iTween.FadeTo(achivementsbtn,iTween.Hash("alpha", 0, "time", 0, "delay",0));
	iTween.ScaleTo(achivementsbtn,iTween.Hash("x",6,"y",6, "time", 0, "delay", 0));
	
	iTween.FadeTo(gamewin_title,iTween.Hash("alpha", 0, "time", 0, "delay",0));
	iTween.ScaleTo(gamewin_title,iTween.Hash("x",6,"y",6, "time", 0, "delay", 0));

	// Delays stagger the entrance: the title comes in at 0.5 s, then home, more games, leaderboard
	// and achievements 0.4 s apart from 0.9 s. Each fades in over 0.1 s while its 0.3 s move and
	// scale run.
	iTween.MoveTo(homebtn,iTween.Hash("y",-0.9269445, "time",0.3,"delay",0.9,"easeType","easeOutCubic"));
	iTween.ScaleTo(homebtn,iTween.Hash("x",1,"y",1,"time",0.3,"delay",0.9,"easetype","easeOutSine","islocal",true));
	iTween.FadeTo(homebtn,iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.9));	

	iTween.MoveTo(moregamesbtn,iTween.Hash("y",-0.9215408, "time",0.3,"delay",1.3,"easeType","easeOutCubic"));
	iTween.ScaleTo(moregamesbtn,iTween.Hash("x",1,"y",1,"time",0.3,"delay",1.3,"easetype","easeOutSine","islocal",true));
	iTween.FadeTo(moregamesbtn,iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.3));	

	iTween.MoveTo(leaderboardbtn,iTween.Hash("y", 3.275389, "time",0.3,"delay",1.7,"easeType","easeOutCubic"));
	iTween.ScaleTo(leaderboardbtn,iTween.Hash("x",1.4,"y",1.4,"time",0.3,"delay",1.7,"easetype","easeOutSine","islocal",true));
	iTween.FadeTo(leaderboardbtn,iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.7));	

	iTween.MoveTo(achivementsbtn,iTween.Hash("y",3.277624, "time",0.3,"delay",2.1,"easeType","easeOutCubic"));
	iTween.ScaleTo(achivementsbtn,iTween.Hash("x",1.4,"y",1.4,"time",0.3,"delay",2.1,"easetype","easeOutSine","islocal",true));
	iTween.FadeTo(achivementsbtn,iTween.Hash("alpha", 1, "time", 0.1, "delay", 2.1));	

	iTween.MoveTo(gamewin_title,iTween.Hash("y",3.202225, "time",0.3,"delay",0.5,"easeType","easeOutCubic"));
	iTween.ScaleTo(gamewin_title,iTween.Hash("x",1,"y",1,"time",0.3,"delay",0.5,"easetype","easeOutSine","islocal",true));
	iTween.FadeTo(gamewin_title,iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.5));	

        // showRating must run first because the next lines read levelscore, timebonus and
        // goodsscore, which it sets.
        showRating();
	PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt( gameEnum.Score)+levelscore+timebonus+goodsscore);
	lvlscoreDisp.text=" "+levelscore;
	goodsscoreDisp.text=" "+goodsscore;
	BonusDisp.text=" "+timebonus;
        scoreDisp.text = " " + PlayerPrefs.GetInt(gameEnum.Score);
		unlocklevel=JControlledCar.currentlevel;
		
		// Progress only rises: finishing level 4 with 7 saved stores nothing, while finishing
		// level 7 with 7 saved stores 8.
		unlocklevel++;
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 1){
			
		}else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 5){

		}else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 8){

		}else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 10){

		}
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" &&
			PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" &&
			PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" &&
			PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true"){
			
		}
		
	}
	
		
	void showRating()
	{
		// Takes the absolute value, so a negative timeseconds still falls into a band.
		_totalSecs = System.Math.Abs(JControlledCar.timeseconds);
		
		print( "min 1 obj there=="+selectlevel.goodscount+"=bonus X 100=");
		
		goodsscore= selectlevel.goodscount*100;
		
		// The bands use strict comparisons, so exactly 30 or 120 seconds match none and both
		// scores stay 0. Example: 3 goods and 45 s give 300 + 200 + 200 = 700 points.
		if(_totalSecs >30f && _totalSecs <120f)
		{
			levelscore=200;
			timebonus=200;
		} 
		else if(_totalSecs>120f)
		{
			levelscore=100;
			timebonus=100;
		}
		else if(_totalSecs<30f)
		{
			levelscore =500;
			timebonus=500;
		}
	}
}

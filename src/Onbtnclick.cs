/*
 * Sends each mouse click on this GameObject to an action picked by the object's own name.
 * Depending on the name, it loads a scene, updates GameManager state and visit counters, prepares
 * level data in selectlevel and Loading, or starts a Google IAB purchase. A name that matches no
 * case does nothing. Start copies JControlledCar.currentlevel into nextlevel, which "nextbtn" then
 * relies on.
 */
using UnityEngine;

public class Onbtnclick : MonoBehaviour {

    /// <summary>
    /// Copied once in Start and never reset, so each "nextbtn" click moves it forward one more
    /// level.
    /// </summary>
    private int nextlevel;
	// Use this for initialization
	void Start () {
		nextlevel = JControlledCar.currentlevel;
	}
	
	void OnMouseDown () {
		switch(this.gameObject.name){

		//----------------- main menu


		case "facebookBTN":
			gameConfigs.shareNew();
			break;
		case "achivementbtn":
			Debug.Log("achivementbtn clicked");
			break;
		case "leaderboardbtn":
			Debug.Log("LeaderBoard clicked");
			break;
		case "moregamesbtn":
			gameConfigs.moreGames();
			Debug.Log("moregamesbtn clicked");
			break;
		

		//----------------- Back btn
		case "Back_btn":
			// The scene to return to depends on the page state. A state not listed here leaves the
			// back button doing nothing.
			switch (GameManager.Instance.currentState) {
				case PageState.STORE_MAIN_MENU:
					Application.LoadLevel ("Menu"); 

					break;
				case PageState.STORE_UPGRADE:
					Application.LoadLevel ("TruckSelection");
					// Counts visits to the truck selection scene. Both back paths into that scene
					// add to the count.
					GameManager.Instance.truckVisitCount++;
					break;
				case PageState.UPGRADE:
					Application.LoadLevel ("levelselectionpage");
					GameManager.Instance.levelVisitCount++;
					break;
				case PageState.INSUFFICIENT_MONEY:
					Application.LoadLevel ("TruckSelection");
					GameManager.Instance.truckVisitCount++;
					break;
			}
			break;
			//settings  nextbtn
		case "steeringnext":
			Application.LoadLevel ("levelselectionpage");
			GameManager.Instance.levelVisitCount++;
			break;

		case "steeringbtn":
		Steersetting.mee.ChangeTheDamnSprite();
		break; 
			
			
		case "campos":
		print("camposcamposcampos");
			break;


		case "storebtn":
			Debug.Log("Store btn clicked");
			GameManager.Instance.currentState = PageState.STORE_UPGRADE;
			Application.LoadLevel("Store");
			break;
		case "homebtn":
			print("you clicked on homebtn");
			GameManager.Instance.currentState = PageState.MAIN_MENU;
			JControlledCar.levelfail = false;
			Application.LoadLevel("menu");
			break;
			//when lose or win level
		case "backboardbig1":
			Application.LoadLevel("LEVEL1");
			break;
		case "nextbtn":
			JControlledCar.levelfail = false;
			// Example: coming from level 3, nextlevel becomes 4, entries [3] of maxgoods and
			// kkmaxtimearr are used, and the scene name is "LEVEL4". Index nextlevel-1 must be
			// within both arrays.
			nextlevel++;
			selectlevel.goodscount=selectlevel.maxgoods[(nextlevel-1)];
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[(nextlevel-1)];
			Loading.levelName = "LEVEL" + nextlevel.ToString();
			selectlevel.kkcurrentlevel = nextlevel;
			selectlevel.kklevelname = Loading.levelName;
			Application.LoadLevel ("TruckSelection");
			break;
		case "replaybtn":
			print("kk herere");
			JControlledCar.levelfail = false;


				// The goods and time limits come from selectlevel.kkcurrentlevel, but the scene
				// name below comes from JControlledCar.currentlevel.
				selectlevel.goodscount=selectlevel.maxgoods[(selectlevel.kkcurrentlevel-1)];

			print(selectlevel.goodscount+"==again goods loaded in truck=level is="+selectlevel.kkcurrentlevel);
				selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[(selectlevel.kkcurrentlevel-1)];
				Loading.levelName = "LEVEL" + JControlledCar.currentlevel.ToString();
			Application.LoadLevel("Loading");
			
			break;

		case "buybtn":
			Debug.Log("No ads");
			// The buttons choose products by position in allSkus. BTN_UNLOCK_LEVELS and
			// BTN_UNLOCK_TRUCKS reuse the products at indexes 2 and 1.
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[0] );
			break;
		case "buybtn1":
			Debug.Log("unlock all trucks");
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[1] );
			break;
		case "buybtn2":
			Debug.Log("Unlock all levels");
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[2] );
			break;
		case "buybtn3":
			Debug.Log("all levels and trucks");
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[3] );
			break;
		case "BTN_UNLOCK_LEVELS":
			Debug.Log("BTN_UNLOCK_LEVELS");
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[2] );
			break;
		case "BTN_UNLOCK_TRUCKS":
			Debug.Log("BTN_UNLOCK_TRUCKS");
			GoogleIAB.purchaseProduct( OBMENOInApps.Instance.allSkus[1] );
			break;

		}//function switch end
	}// void onMouseDown end

	void UnlockAllLevelsSuccessful(){
		// Saves 17 under the LevelsUnlocked key and sets a flag recording that this unlock went
		// through.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 17);
		PlayerPrefs.SetInt ("isUnlockAllLevelsSuccessful", 1);
	}

	void UnlockAllTrucksSuccessful(){
		// Marks the trucks Car2 through Car5 as unlocked. Car1 is not set here.
		PlayerPrefs.SetInt ("Car2", 1);
		PlayerPrefs.SetInt ("Car3", 1);
		PlayerPrefs.SetInt ("Car4", 1);
		PlayerPrefs.SetInt ("Car5", 1);
		PlayerPrefs.SetInt ("isUnlockAllTrucksSuccessful", 1);
	}

}

/*
 * Grants in-app purchase rewards by writing PlayerPrefs keys when Google billing reports a
 * successful purchase. The handler is subscribed in Start and removed in OnDisable, and it picks
 * the reward by where the purchased product id sits in allSkus.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour {

	public string[] allSkus;
	public string key;

	static OBMENOInApps _instance;
	//========================================================================
	//	CREATING THE SINGLETON INSTANCE
	//========================================================================
	public static OBMENOInApps Instance {
		get
		{
			// Finds the scene object once and caches it in the static field; the result stays null
			// if no such object exists.
			if(_instance == null)
			{
				// find the game object
				_instance = FindObjectOfType(typeof(OBMENOInApps)) as OBMENOInApps;
			}
			return _instance;
		}
	}

	void Start () {
		GoogleIABManager.purchaseSucceededEvent += purchaseSucessEvent;
	}

	void OnDisable () {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucessEvent;
	}

	/// <summary>
	/// What to do when product purchase is success
	/// </summary>
	/// <param name="purchase">Purchsed Product Details</param>
	public void purchaseSucessEvent(GooglePurchase purchase)
	{
		Debug.Log ("Purchased successfully");
		// Ids are compared in order against allSkus[0] to allSkus[5], so an unmatched id reads all
		// six entries. Index 0 sets NoAds, 1 unlocks Car2 to Car5, 2 sets unlocked levels to 17, 3
		// does both, and 4 and 5 grant nothing.
		if(purchase.productId == allSkus[0]) {
			
			PlayerPrefs.SetString ("NoAds", "true");
			
		}else if(purchase.productId == allSkus[1]) {
			
			PlayerPrefs.SetInt ("Car2", 1);
			
			PlayerPrefs.SetInt ("Car3", 1);
			
			PlayerPrefs.SetInt ("Car4", 1);
			
			PlayerPrefs.SetInt ("Car5", 1);			
			PlayerPrefs.SetInt ("isUnlockAllTrucksSuccessful", 1);
			
		}else if(purchase.productId == allSkus[2]) {
						
			PlayerPrefs.SetInt( gameEnum.LevelsUnlocked,17);
			PlayerPrefs.SetInt ("isUnlockAllLevelsSuccessful", 1);
		}else if(purchase.productId == allSkus[3]) {
			
			PlayerPrefs.SetInt( gameEnum.LevelsUnlocked,17);
			PlayerPrefs.SetInt ("isUnlockAllLevelsSuccessful", 1);
			
			PlayerPrefs.SetInt ("Car2", 1);
			
			PlayerPrefs.SetInt ("Car3", 1);
			
			PlayerPrefs.SetInt ("Car4", 1);
			
			PlayerPrefs.SetInt ("Car5", 1);	    
			PlayerPrefs.SetInt ("isUnlockAllTrucksSuccessful", 1);
        } else if (purchase.productId == allSkus[4])
        {
        }
        else if (purchase.productId == allSkus[5])
        {
        }
	}
}

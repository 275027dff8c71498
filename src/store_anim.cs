/*
 * Runs the store screen. On Start it hides the buy buttons whose purchases are already recorded in
 * PlayerPrefs, plays staggered iTween entrance animations, starts in-app billing and subscribes to
 * its static purchase and inventory events. The purchase and inventory callbacks write unlock
 * flags to PlayerPrefs and then call checkLocks. checkLocks is the method here that reads those
 * flags back and decides which buy buttons stay visible. The sound methods are called by name
 * through iTween onComplete callbacks, and the event handlers are removed in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class store_anim : MonoBehaviour
{
	public GameObject homebtn;
	public GameObject moregamesbtn;	
	/// <summary>
	/// checkLocks hides buybtn, buybtn1 and buybtn2 once their purchase flags are set; buybtn3 is
	/// only animated.
	/// </summary>
	public GameObject buybtn;
	public GameObject buybtn1;
	public GameObject buybtn2;
	public GameObject buybtn3;
	public GameObject store_title;
	public GameObject noaddsbg;
	public GameObject noaddsbg1;
	public GameObject noaddsbg2;
	public GameObject noaddsbg3;
	


	/// <summary>
	/// Start schedules this by name through Invoke, so renaming it breaks the call without any
	/// compiler error.
	/// </summary>
	void callingadd()
	{
	}
	
	
	void Update()
	{}

	// Use this for initialization
	void Start ()
	{
		// checkLocks must run before BuyButtonsAnim. Hiding an owned button first makes its
		// activeInHierarchy false, so BuyButtonsAnim skips it instead of animating it back into
		// view.
		checkLocks();
		anim();
		BuyButtonsAnim();
		Invoke("callingadd",3.2f);
		

		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		var validProductIdentifiers = new string[] { "com.calvivia.hillclimbtransporter2.noads", "com.calvivia.hillclimbtransporter2.unlockalltrucks", "com.calvivia.hillclimbtransporter2.alltrucksandlevels" };
				
		GoogleIAB.init( publicKey );
		// Listens to all the IAP events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

	}	
	
	
	/// <summary>
	/// The events are static, so they hold delegates pointing at this instance. Removing them here
	/// stops callbacks from reaching this component after it is disabled or its scene is unloaded.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}
	
	/// <summary>
	/// Raised once per completed purchase. Each matching branch writes its unlock flags and hides
	/// its own button, then checkLocks re-checks every button. For example, the truck-and-level
	/// product stores LevelsUnlocked as 17 and sets all six truck flags to "true". checkLocks then
	/// also hides buybtn1, because all trucks are unlocked.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		
		// The three product identifier literals also appear in Start and
		// queryInventorySucceededEvent. Every copy must match exactly, or the branch is silently
		// skipped.
		if( purchase.productId == "com.calvivia.hillclimbtransporter2.noads" )
		{
			// checkLocks compares against this exact string "true", so any other stored value
			// counts as not bought.
			PlayerPrefs.SetString(	"NoAds", "true");
			buybtn.gameObject.SetActive(false);
		}
		
		if( purchase.productId == "com.calvivia.hillclimbtransporter2.unlockalltrucks" )
		{	
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
			buybtn1.gameObject.SetActive(false);
			print("kk 444unlocking all from store");
		}
		
		if( purchase.productId == "com.calvivia.hillclimbtransporter2.alltrucksandlevels" )
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 17);
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
			buybtn2.gameObject.SetActive(false);
			print("kk333 unlocking all from store");
		}
		
		checkLocks();
		
	}
	
	void purchaseFailedEvent( string error, int err )
	{
		var validProductIdentifiers = new string[] { "com.calvivia.hillclimbtransporter2.noads", "com.calvivia.hillclimbtransporter2.unlockalltrucks","com.calvivia.hillclimbtransporter2.alltrucksandlevels"};
	
	}
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	/// <summary>
	/// Restores earlier purchases. For each owned product it rewrites the same PlayerPrefs flags as
	/// purchaseSucceededEvent, but hides no button itself; that is left to checkLocks after the
	/// loop. With an empty purchases list no flag changes, and checkLocks only re-applies what is
	/// already stored.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Here you can check if user bought any IAP and handle based on the results
		foreach( var purchase in purchases )
		{
			if( purchase.productId == "com.calvivia.hillclimbtransporter2.noads")
			{
				PlayerPrefs.SetString(	"NoAds", "true");
			}
			
			if(purchase.productId == "com.calvivia.hillclimbtransporter2.unlockalltrucks")
			{
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
				
				print("kk22 unlocking all from store");	
				
			}
			if( purchase.productId == "com.calvivia.hillclimbtransporter2.alltrucksandlevels" )
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 17);
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
				
				print("kk 1unlocking all from store");	
				
			}
		}
		
		checkLocks();
	}
	
	
	/// <summary>
	/// Only deactivates buttons and never reactivates one, so a button hidden once stays hidden for
	/// this scene. Each test needs every listed flag to equal "true"; a key that was never set
	/// fails the test.
	/// </summary>
	void checkLocks()
	{		
		if(PlayerPrefs.GetString("NoAds") == "true")
		{
				// The GameObject test is false when the reference is unassigned or destroyed, so
				// such buttons are skipped.
				if( buybtn)
			{
				buybtn.gameObject.SetActive(false);
			}
			
		}		
		
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck6UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck7UnLocked) == "true")
		{	
			if(buybtn1)
			{
			buybtn1.gameObject.SetActive(false);
			}
			
		}
		
		// The level threshold is 15 while both purchase paths store 17, so either path passes. Any
		// stored value of 15 or more, together with all six truck flags, hides buybtn2.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 15 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck6UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck7UnLocked) == "true")
		{	
			if(buybtn2)
			{
			buybtn2.gameObject.SetActive(false);
			}
			
		}
	}
	
	
	/// <summary>
	/// btnsnd and titlesnd are reached through the onComplete strings in anim and BuyButtonsAnim,
	/// so their names must keep matching those strings.
	/// </summary>
	void btnsnd () {
		Menusounds.mee.btnsndplay();
	}
	void titlesnd () {
		Menusounds.mee.titlesndplay();
	}
	
	
	/// <summary>
	/// Each buy button that is still active is first snapped (time 0) to alpha 0 and scale 6. After
	/// a 1 s delay it moves to its y target, shrinks over 0.3 s to local scale 0.8 and fades to
	/// alpha 1 over 0.1 s, and that fade's onComplete names btnsnd. Only the y targets differ
	/// between the buttons.
	/// </summary>
	void BuyButtonsAnim(){
		
		if(buybtn.activeInHierarchy)
		{
			iTween.FadeTo(buybtn,iTween.Hash("alpha",0,"time",0,"delay",0));
			iTween.ScaleTo(buybtn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));			
			iTween.MoveTo(buybtn,iTween.Hash("y",-.5143514,"time",0.3,"delay",1, "easeType","easeOutCubic"));
			iTween.ScaleTo(buybtn,iTween.Hash("x",0.8,"y",0.8,"time",.3,"delay",1,"easetype","easeOutSine","islocal",true));
			iTween.FadeTo(buybtn,iTween.Hash("alpha",1,"time",.1,"delay",1,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		}
		
		if(buybtn1.activeInHierarchy)
		{
			iTween.FadeTo(buybtn1,iTween.Hash("alpha",0,"time",0,"delay",0));
			iTween.ScaleTo(buybtn1,iTween.Hash("x",6,"y",6,"time",0,"delay",0));			
			iTween.MoveTo(buybtn1,iTween.Hash("y",-.5458941,"time",0.3,"delay",1, "easeType","easeOutCubic"));
			iTween.ScaleTo(buybtn1,iTween.Hash("x",0.8,"y",0.8,"time",.3,"delay",1,"easetype","easeOutSine","islocal",true));
			iTween.FadeTo(buybtn1,iTween.Hash("alpha",1,"time",.1,"delay",1,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		}				
		
		if(buybtn2.activeInHierarchy)
		{
			iTween.FadeTo(buybtn2,iTween.Hash("alpha",0,"time",0,"delay",0));
			iTween.ScaleTo(buybtn2,iTween.Hash("x",6,"y",6,"time",0,"delay",0));			
			iTween.MoveTo(buybtn2,iTween.Hash("y",-.548445,"time",0.3,"delay",1, "easeType","easeOutCubic"));
			iTween.ScaleTo(buybtn2,iTween.Hash("x",0.8,"y",0.8,"time",.3,"delay",1,"easetype","easeOutSine","islocal",true));
			iTween.FadeTo(buybtn2,iTween.Hash("alpha",1,"time",.1,"delay",1,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		}
		
		// checkLocks never deactivates buybtn3, so it animates whenever it is active in the scene.
		if(buybtn3.activeInHierarchy)
		{
			iTween.FadeTo(buybtn3,iTween.Hash("alpha",0,"time",0,"delay",0));
			iTween.ScaleTo(buybtn3,iTween.Hash("x",6,"y",6,"time",0,"delay",0));			
			iTween.MoveTo(buybtn3,iTween.Hash("y",-.548445,"time",0.3,"delay",1, "easeType","easeOutCubic"));
			iTween.ScaleTo(buybtn3,iTween.Hash("x",0.8,"y",0.8,"time",.3,"delay",1,"easetype","easeOutSine","islocal",true));
			iTween.FadeTo(buybtn3,iTween.Hash("alpha",1,"time",.1,"delay",1,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		}
		
		
	}
	
	
		/// <summary>
		/// Stages the fixed elements. Each is first snapped to alpha 0 and scale 6. The title then
		/// lands at 0.5 s and calls titlesnd. The four panels shrink from 0.5 s but rotate and fade
		/// in at 1.5 s. The home and more-games buttons arrive at 2 s, after the buy buttons' 1 s
		/// entrance.
		/// </summary>
		void anim()
	{
		
		// Activating these three here makes them show even if the scene stores them inactive.
		homebtn.SetActive(true);
		iTween.FadeTo(homebtn,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(homebtn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		iTween.FadeTo(noaddsbg2,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(noaddsbg2,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		iTween.FadeTo(noaddsbg3,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(noaddsbg3,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		
		iTween.FadeTo(noaddsbg,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(noaddsbg,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		
		iTween.FadeTo(noaddsbg1,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(noaddsbg1,iTween.Hash("x",6,"y",6,"time",0,"delay",0));
		
		
		
		moregamesbtn.SetActive(true);
		iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(moregamesbtn,iTween.Hash("x",6,"y",6,"time",0,"delay",0));	
		
		store_title.SetActive(true);
		iTween.FadeTo(store_title,iTween.Hash("alpha",0,"time",0,"delay",0));
		iTween.ScaleTo(store_title,iTween.Hash("x",6,"y",6,"time",0,"delay",0));	
		
		
		iTween.MoveTo(homebtn,iTween.Hash("y",-1.4,"time",0.3,"delay",2, "easeType","easeOutCubic"));			
		iTween.ScaleTo(homebtn,iTween.Hash("x",1,"y",1,"time",0.3,"delay",2,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(homebtn,iTween.Hash("alpha",1,"time",.1,"delay",2,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		
		iTween.MoveTo(moregamesbtn,iTween.Hash("y",-1.4,"time",0.3,"delay",2, "easeType","easeOutCubic"));			
		iTween.ScaleTo(moregamesbtn,iTween.Hash("x",1,"y",1,"time",0.3,"delay",2,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",1,"time",.1,"delay",2,"onComplete","btnsnd","OnCompleteTarget",gameObject));
		
		iTween.MoveTo(store_title,iTween.Hash("y",3.3,"time",0.3,"delay",.5, "easeType","easeOutCubic"));		
		iTween.ScaleTo(store_title,iTween.Hash("x",1,"y",1,"time",0.3,"delay",.5,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(store_title,iTween.Hash("alpha",1,"time",.1,"delay",.5,"onComplete","titlesnd","OnCompleteTarget",gameObject));
		
		
		                               
		// RotateTo takes this object's current y rotation, read once at this call, as each panel's
		// target. The x scale here is 0.64, against 0.65 for the other panels.
		iTween.RotateTo(noaddsbg,iTween.Hash("y",transform.rotation.eulerAngles.y,"time",.4,"delay",1.5,"easetype",iTween.EaseType.easeInOutSine));	
		iTween.ScaleTo(noaddsbg,iTween.Hash("x",.64,"y",.6,"time",.3,"delay",.5,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(noaddsbg,iTween.Hash("alpha",1,"time",.1,"delay",1.5));
		
		
		iTween.RotateTo(noaddsbg1,iTween.Hash("y",transform.rotation.eulerAngles.y,"time",.4,"delay",1.5,"easetype",iTween.EaseType.easeInOutSine));	
		iTween.ScaleTo(noaddsbg1,iTween.Hash("x",.65,"y",.6,"time",.3,"delay",.5,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(noaddsbg1,iTween.Hash("alpha",1,"time",.1,"delay",1.5));
		
		
		iTween.RotateTo(noaddsbg2,iTween.Hash("y",transform.rotation.eulerAngles.y,"time",.4,"delay",1.5,"easetype",iTween.EaseType.easeInOutSine));	
		iTween.ScaleTo(noaddsbg2,iTween.Hash("x",.65,"y",.6,"time",.3,"delay",.5,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(noaddsbg2,iTween.Hash("alpha",1,"time",.1,"delay",1.5));
		
		iTween.RotateTo(noaddsbg3,iTween.Hash("y",transform.rotation.eulerAngles.y,"time",.4,"delay",1.5,"easetype",iTween.EaseType.easeInOutSine));	
		iTween.ScaleTo(noaddsbg3,iTween.Hash("x",.65,"y",.6,"time",.3,"delay",.5,"easetype","easeOutSine","islocal",true));
		iTween.FadeTo(noaddsbg3,iTween.Hash("alpha",1,"time",.1,"delay",1.5));
		
	}
	
}

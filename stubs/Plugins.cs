// Stand-ins for the Android plug-ins the game calls, written for this project (only the members the
// game and the example call): the Google Play billing plug-in (GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo, Prime31.Utils), the native dialog plug-in (OBMENOPluginForAndroid)
// and the ads and promotion plug-in (gameConfigs). Billing always answers unpaid; only a test's own
// call of GoogleIABManager.purchaseSucceeded reports a purchase that went through. Ads and promotion
// calls only write a line to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIAB
{
	public static string key;

	public static void init(string publicKey)
	{
		key = publicKey;
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct " + sku + ": unpaid");
		if (GoogleIABManager.purchaseFailedEvent != null)
			GoogleIABManager.purchaseFailedEvent("unpaid: " + sku, -1005);
	}
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;

	// Called by a test alone, never by the game or the example.
	public static void purchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(new GooglePurchase { productId = productId });
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj);
		}
	}
}

namespace OBMENOPluginForAndroid
{
	public enum MNDialogResult { YES, NO }

	public class MobileNativeDialog
	{
		public static MobileNativeDialog waiting;
		public event Action<MNDialogResult> OnComplete;

		public MobileNativeDialog(string title, string message)
		{
			Debug.Log("dialog: " + title + ": " + message);
			waiting = this;
		}

		// The player's answer, handed in by the example's `answer` command.
		public static void Answer(MNDialogResult result)
		{
			MobileNativeDialog dialog = waiting;
			waiting = null;
			if (dialog != null && dialog.OnComplete != null)
				dialog.OnComplete(result);
		}
	}
}

public class gameConfigs : MonoBehaviour
{
	public const string MENU_page = "MENU_page";
	public const string OTHER_page = "OTHER_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	public static gameConfigs mee;

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page)
	{
		Debug.Log("gameConfigs.runActions " + page);
	}

	public static void moreGames()
	{
		Debug.Log("gameConfigs.moreGames");
	}

	public static void shareNew()
	{
		Debug.Log("gameConfigs.shareNew");
	}
}

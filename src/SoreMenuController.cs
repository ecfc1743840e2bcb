/*
 * Runs the store menu through Google Play billing with the Prime31 plugin. Start queries owned
 * products, and the results are mirrored into PlayerPrefs keys and button labels. OnEnable first
 * seeds missing PlayerPrefs defaults and refreshes the labels, then subscribes the billing and
 * alert callbacks, which OnDisable removes again. Buy methods either start a purchase or, for an
 * owned control scheme, select it by writing its number to Player. Purchase and consume callbacks
 * record ownership, add quick-repair charges and resume an in-game repair.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class SoreMenuController : MonoBehaviour {
	
	/// <summary>
	/// Indices 0 to 4 are control schemes 1 to 5, 5 is hearts and 6 is weather control.
	/// </summary>
	public UILabel[] ButtonsTitle;
	
	bool OneTimeRestore;
	
	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () {
		
		string key = @"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(key);
		
			string[] skus = new string[] { "com.beachparking.5hearts", "com.beachparking.weathercontrol", "com.beachparking.qickrepair", "com.beachparking.removeads","com.beachparking.controls1", "com.beachparking.controls2", "com.beachparking.controls3", "com.beachparking.controls4", "com.beachparking.controls5"};
			// Results arrive later through queryInventorySucceededEvent or
			// queryInventoryFailedEvent, not as a return value. This array's order does not match
			// ButtonsTitle indices.
			GoogleIAB.queryInventory( skus );
	}
	/// <summary>
	/// Seeds a default for each missing PlayerPrefs key and sets labels from the stored state. The
	/// defaults are 3 hearts, 5 quick-repair charges, and 0 for Weather, Player and control1 to
	/// control5. Labels change only for owned items.
	/// </summary>
	void SetValues()
	{
		if(PlayerPrefs.HasKey("Player_hearts"))
		{
			
			// Exactly 5 hearts marks the hearts item as purchased; any other count leaves its
			// label alone.
			if(PlayerPrefs.GetInt("Player_hearts")== 5)
			{
				ButtonsTitle[5].text = "Purchased";	
			}
		}
		else
		{
			PlayerPrefs.SetInt("Player_hearts", 3);	
		}
		
		if(PlayerPrefs.HasKey("QuickRepair"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("QuickRepair", 5);	
		}
		
		
		if(PlayerPrefs.HasKey("Weather"))
		{
			
			// Weather control counts as owned only when the stored value is 1.
			if(PlayerPrefs.GetInt("Weather")== 1)
			{
				ButtonsTitle[6].text = "Purchased";	
			}
		}
		else
		{
			PlayerPrefs.SetInt("Weather", 0);	
		}
		
		// Player holds the selected control scheme number, 1 to 5, and 0 means none has been
		// chosen.
		if(PlayerPrefs.HasKey("Player"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("Player", 0);	
		}
		
		if(PlayerPrefs.HasKey("control1"))
		{
			
			// For an owned scheme N, the label reads Selected when Player equals N and Select
			// otherwise. For example, control3 = 1 and Player = 3 give ButtonsTitle[2] the text
			// Selected.
			if(PlayerPrefs.GetInt("control1")== 1)
			{
				if(PlayerPrefs.GetInt("Player")== 1)
				{
					ButtonsTitle[0].text = "Selected";
				}
				else
				{
					ButtonsTitle[0].text = "Select";
				}
				
				
			}
		}
		else
		{
			PlayerPrefs.SetInt("control1", 0);	
		}
		if(PlayerPrefs.HasKey("control2"))
		{
			
			if(PlayerPrefs.GetInt("control2")== 1)
			{
				if(PlayerPrefs.GetInt("Player")== 2)
				{
					ButtonsTitle[1].text = "Selected";
				}
				else
				{
					ButtonsTitle[1].text = "Select";
				}
			}
		}
		else
		{
			PlayerPrefs.SetInt("control2", 0);	
		}
		if(PlayerPrefs.HasKey("control3"))
		{
			
			if(PlayerPrefs.GetInt("control3")== 1)
			{
				if(PlayerPrefs.GetInt("Player")== 3)
				{
					ButtonsTitle[2].text = "Selected";
				}
				else
				{
					ButtonsTitle[2].text = "Select";
				}
				
			}
		}
		else
		{
			PlayerPrefs.SetInt("control3", 0);	
		}
		if(PlayerPrefs.HasKey("control4"))
		{
			
			if(PlayerPrefs.GetInt("control4")== 1)
			{
				if(PlayerPrefs.GetInt("Player")== 4)
				{
					ButtonsTitle[3].text = "Selected";
				}
				else
				{
					ButtonsTitle[3].text = "Select";
				}
			}
		}
		else
		{
			PlayerPrefs.SetInt("control4", 0);	
		}
		if(PlayerPrefs.HasKey("control5"))
		{
			
			if(PlayerPrefs.GetInt("control5")== 1)
			{
				if(PlayerPrefs.GetInt("Player")== 5)
				{
					ButtonsTitle[4].text = "Selected";
				}
				else
				{
					ButtonsTitle[4].text = "Select";
				}
				
			}
		}
		else
		{
			PlayerPrefs.SetInt("control5", 0);	
		}
		
	}
	/// <summary>
	/// Hearts are not bought through billing. The alert's answer arrives in
	/// alertButtonClickedEvent, which continues the newsletter flow.
	/// </summary>
	void BuyHearts()
	{
		EtceteraAndroid.showAlert("", "Do you want to Join our newsletter?", "Yes", "Not Now" );
		
	}
	/// <summary>
	/// The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent.
	/// </summary>
	void BuyWeatherControl()
	{
		GoogleIAB.purchaseProduct("com.beachparking.weathercontrol", "1");
	}
	/// <summary>
	/// Quick repair is consumable: a successful purchase triggers consumeProduct, and charges are
	/// added only when consumption succeeds.
	/// </summary>
	void BuyQuickRepair()
	{
		GoogleIAB.purchaseProduct("com.beachparking.qickrepair", "1");
	}
	void BuyRemoveAds()
	{
		GoogleIAB.purchaseProduct("com.beachparking.removeads", "1");
	}
	/// <summary>
	/// An owned scheme is selected locally by storing its number in Player. Otherwise a purchase
	/// starts, and its success only marks the scheme owned with the label Select, so a second tap
	/// selects it.
	/// </summary>
	void BuyControls1()
	{
		if(PlayerPrefs.GetInt("control1")== 1)
		{
			ButtonsTitle[0].text = "Selected";	
			PlayerPrefs.SetInt("Player", 1);
		}
		else
		{
			GoogleIAB.purchaseProduct("com.beachparking.controls1", "1");
		}
	}
	void BuyControls2()
	{
		if(PlayerPrefs.GetInt("control2")== 1)
		{
			ButtonsTitle[1].text = "Selected";
			PlayerPrefs.SetInt("Player", 2);	
		}
		else
		{
			GoogleIAB.purchaseProduct("com.beachparking.controls2", "1");
		}
	}
		void BuyControls3()
	{
			if(PlayerPrefs.GetInt("control3")== 1)
			{
			ButtonsTitle[2].text = "Selected";	
			PlayerPrefs.SetInt("Player", 3);	
			}
			else
			{
				GoogleIAB.purchaseProduct("com.beachparking.controls3", "1");
			}
	}
		void BuyControls4()
	{
			if(PlayerPrefs.GetInt("control4")== 1)
			{
			ButtonsTitle[3].text = "Selected";	
			PlayerPrefs.SetInt("Player", 4);	
			}
			else
			{
				GoogleIAB.purchaseProduct("com.beachparking.controls4", "1");
			}
	}
	void BuyControls5()
	{
			if(PlayerPrefs.GetInt("control5")== 1)
			{
			ButtonsTitle[4].text = "Selected";	
			PlayerPrefs.SetInt("Player", 5);	
			}
			else
			{
				GoogleIAB.purchaseProduct("com.beachparking.controls5", "1");
			}
	}
	void Restore()
    {
        
    }
	/// <summary>
	/// SetValues runs before subscribing, so the labels show the stored state when the menu
	/// appears. Each += here has a matching -= in OnDisable, so a disabled menu receives no
	/// callbacks.
	/// </summary>
	void OnEnable()
	{
		
		SetValues();
		
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	/// <summary>
	/// Receives the text of the pressed button; only Yes continues to the email composer.
	/// </summary>
	void alertButtonClickedEvent( string positiveButton )
	{
		Debug.Log( "alertButtonClickedEvent: " + positiveButton );
		
		if( positiveButton != "Yes" )
			return;
		
		EtceteraAndroid.showEmailComposer("newsletter@studio.example","Approval of Subscription","I Approve Northwind games to send me an email notification of the latest games launches by them.",true);
		StartCoroutine("SubscribeForNewsletter", 1);
	}
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	/// <summary>
	/// Records ownership by searching the serialized purchase list for each product ID and setting
	/// the PlayerPrefs keys and labels. An empty list skips the loop and changes nothing. Quick
	/// repair is not checked because it is consumed after purchase.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		for (int i = 0; i < purchases.Count; i++) {
			
			if (purchases.toJson().Contains("com.beachparking.5hearts")) {
				ButtonsTitle[5].text= "Purchased";
				PlayerPrefs.SetInt ("Player_hearts", 5);		
			}
			if (purchases.toJson().Contains("com.beachparking.weathercontrol")) {
				ButtonsTitle[6].text= "Purchased";
				PlayerPrefs.SetInt ("Weather", 1);		
			}	
			if (purchases.toJson().Contains("com.beachparking.controls1")) {
				PlayerPrefs.SetInt ("control1", 1);
				ButtonsTitle[0].text = "Select";
			}	
			if (purchases.toJson().Contains("com.beachparking.controls2")) {
				PlayerPrefs.SetInt ("control2", 1);
				ButtonsTitle[1].text = "Select";
			}	
			if (purchases.toJson().Contains("com.beachparking.controls3")) {
				PlayerPrefs.SetInt ("control3", 1);
				ButtonsTitle[2].text = "Select";
			}	
			if (purchases.toJson().Contains("com.beachparking.controls4")) {
				PlayerPrefs.SetInt ("control4", 1);
				ButtonsTitle[3].text = "Select";
			}	
			if (purchases.toJson().Contains("com.beachparking.controls5")) {
				PlayerPrefs.SetInt ("control5", 1);
				ButtonsTitle[4].text = "Select";
			}	
			if (purchases.toJson().Contains("com.beachparking.removeads")) {
				PlayerPrefs.SetInt ("RemoveAds", 1);
			}	
			
		}
		
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	
	/// <summary>
	/// Maps the product ID to the same keys and labels that the inventory handler uses. Quick
	/// repair is not granted here but consumed first, and unknown IDs are ignored.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		
		if (purchase.productId == "com.beachparking.5hearts") {
			ButtonsTitle[5].text = "Purchased";
			PlayerPrefs.SetInt ("Player_hearts", 5);
		} 
		else if (purchase.productId == "com.beachparking.qickrepair") {
			GoogleIAB.consumeProduct ("com.beachparking.qickrepair");
		} 
		else if (purchase.productId == "com.beachparking.weathercontrol") {
			ButtonsTitle[6].text= "Purchased";
			PlayerPrefs.SetInt ("Weather", 1);
		} 
		else if (purchase.productId == "com.beachparking.controls1") {
			PlayerPrefs.SetInt ("control1", 1);
			ButtonsTitle[0].text = "Select";
		} 
		else if (purchase.productId == "com.beachparking.controls2") {
			PlayerPrefs.SetInt ("control2", 1);
			ButtonsTitle[1].text = "Select";
		} 
		else if (purchase.productId == "com.beachparking.controls3") {
			PlayerPrefs.SetInt ("control3", 1);
			ButtonsTitle[2].text = "Select";
		} 
		else if (purchase.productId == "com.beachparking.controls4") {
			PlayerPrefs.SetInt ("control4", 1);
			ButtonsTitle[3].text = "Select";
		} 
		else if (purchase.productId == "com.beachparking.controls5") {
			PlayerPrefs.SetInt ("control5", 1);
			ButtonsTitle[4].text = "Select";
		} 
		else if (purchase.productId == "com.beachparking.removeads") {
			PlayerPrefs.SetInt ("RemoveAds", 1);
			
		} 
	}
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		// InGame.InGameRepir marks a repair purchase started during play. On failure, timeScale
		// returns to 1 and the flag clears so play continues.
		if (InGame.InGameRepir) {
			Time.timeScale = 1;
			InGame.InGameRepir = false;	
			
		}
		
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		
		// Each consumed quick-repair purchase adds 5 charges, so the default 5 becomes 10.
		if (purchase.productId == "com.beachparking.qickrepair") {
			PlayerPrefs.SetInt ("QuickRepair",PlayerPrefs.GetInt("QuickRepair")+5);
			if (InGame.InGameRepir) {
				Time.timeScale = 1;
				InGame.InGameRepir = false;	
				// For a purchase made during play, the repair is applied at once through the
				// InGame component on the UI root object.
				GameObject.Find ("UI Root (2D)").GetComponent<InGame> ().QuickRepair ();
			}
		} 
	}
	
	
	/// <summary>
	/// No charges are added on failure; only the in-game repair state is reset and time resumes.
	/// </summary>
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		if (InGame.InGameRepir) {
			Time.timeScale = 1;
			InGame.InGameRepir = false;	
			
		}
	}
	
	/// <summary>
	/// Waits 2 seconds, then stores 5 hearts, the value that SetValues treats as purchased.
	/// </summary>
	IEnumerator SubscribeForNewsletter()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player_hearts", 5);
		StopCoroutine("SubscribeForNewsletter");
	}
	
	/// <summary>
	/// Opens an external store page for another game.
	/// </summary>
	void NewLaunch()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.bestbikeracing.games2014&hl=en");
	}
}

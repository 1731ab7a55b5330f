/*
 * Handles in-app purchases for the store page through the GoogleIAB plugin. Start hides buy
 * buttons already covered by saved PlayerPrefs, starts billing, subscribes to purchase and
 * inventory events, and queries the three product IDs, and presses on buy buttons start a
 * purchase. Successful purchases and inventory results both write unlocks to PlayerPrefs and hide
 * the matching buttons, and checkLocks runs after each so the buttons follow the saved values.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
public class Store_RS : MonoBehaviour {

		

	// Use this for initialization
	void Start () 
	{	
		
		// This runs before billing starts, so the buttons reflect saved unlocks from the start.
		checkLocks();
		
		//############################INNAPP start#############################//
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		
		// Results arrive only through these events; the inventory query below reports owned
		// products to queryInventorySucceededEvent.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		var skus = new string[] { "com.integer.policecardrivingtest.noads", "com.integer.policecardrivingtest.unlockalllevels","com.integer.policecardrivingtest.unlockallcarsandlevels" };
		GoogleIAB.queryInventory( skus );
		

		checkLocks();
		//############################INNAPP end#############################//
		

	}

	
	// Update is called once per frame
	void Update () 
	{					
		// Purchases start on press, not release, and are skipped while WebViewTest reports the
		// more-games view as showing; no touch-enable flag gates this.
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{		
			BuyButtonControl(Input.mousePosition);

		}
	}
	
	private void BuyButtonControl(Vector2 position)
	{
				Vector3 touch=Camera.main.ScreenToWorldPoint(Input.mousePosition);
							
					
				Collider2D touchedCollider= Physics2D.OverlapPoint(touch);
				
				if(!touchedCollider)
				return;
				// UnlockAllBuy maps to the cars-and-levels product, UnlockLevelBuy to levels only,
				// and NoAdsBuy to no-ads; the same payload string goes with every request.
				if(touchedCollider.name== "UnlockAllBuy")
				{
					//################Sound+++++
					SoundManager.Instance.OnButtonClickPlaySound ();

					GoogleIAB.purchaseProduct( "com.integer.policecardrivingtest.unlockallcarsandlevels", "payload that gets stored and returned" );
				}
				else if(touchedCollider.name== "UnlockLevelBuy") {
							
					//################Sound+++++
					SoundManager.Instance.OnButtonClickPlaySound ();

					GoogleIAB.purchaseProduct( "com.integer.policecardrivingtest.unlockalllevels", "payload that gets stored and returned" );
				}
				else if(touchedCollider.name== "NoAdsBuy") {
					
					print ("Noads Button");
					
					//################Sound+++++
					SoundManager.Instance.OnButtonClickPlaySound ();

					GoogleIAB.purchaseProduct( "com.integer.policecardrivingtest.noads", "payload that gets stored and returned" );
				}
	}

	
	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// Product IDs are checked independently. No-ads stores the string "true", levels sets the
		// level count to the total, and cars-and-levels sets both the car count and the level
		// count to their totals.
		if(purchase.productId=="com.integer.policecardrivingtest.noads")
		{
			PlayerPrefs.SetString(gameEnum.NoAds, "true");
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}
		if(purchase.productId=="com.integer.policecardrivingtest.unlockalllevels")
		{
			PlayerPrefs.SetInt(GlobalVariables.g_SLevelsEnabled, GlobalVariables.g_iTotalLevelInGame);
			Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
		}
		
		if(purchase.productId=="com.integer.policecardrivingtest.unlockallcarsandlevels")
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledCarCount, GlobalVariables.g_iTotalCarsInGame);
			PlayerPrefs.SetInt(GlobalVariables.g_SLevelsEnabled, GlobalVariables.g_iTotalLevelInGame);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);

		}
		checkLocks();
	}



	private void purchaseFailedEvent( string error, int errorcode )
	{
		// A failed purchase triggers a fresh inventory query, whose success handler reapplies any
		// products already owned.
		var skus = new string[] { "com.integer.policecardrivingtest.noads", "com.integer.policecardrivingtest.unlockalllevels","com.integer.policecardrivingtest.unlockallcarsandlevels"};
		GoogleIAB.queryInventory( skus );
	}
	
	
	private void queryInventoryFailedEvent( string error )
	{
	}
	
	
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		// Restores owned products with the same writes as purchaseSucceededEvent, except that
		// checkLocks hides the no-ads button by reading the saved string.
		foreach (GooglePurchase temp_sGooglePurchase in purchases) {
			if(temp_sGooglePurchase.productId=="com.integer.policecardrivingtest.noads")
			{
				PlayerPrefs.SetString(gameEnum.NoAds, "true");
			}
			if(temp_sGooglePurchase.productId=="com.integer.policecardrivingtest.unlockalllevels")
			{
				PlayerPrefs.SetInt(GlobalVariables.g_SLevelsEnabled, GlobalVariables.g_iTotalLevelInGame);
				Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
			}
		
			if(temp_sGooglePurchase.productId=="com.integer.policecardrivingtest.unlockallcarsandlevels")
			{
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledCarCount, GlobalVariables.g_iTotalCarsInGame);
				PlayerPrefs.SetInt(GlobalVariables.g_SLevelsEnabled, GlobalVariables.g_iTotalLevelInGame);
				Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
				
			}
		}
		checkLocks();
	}




	private void checkLocks()
	{
		print("test.........."+PlayerPrefs.GetInt(GlobalVariables.g_SLevelsEnabled));
		print("test2........."+GlobalVariables.g_iTotalLevelInGame);
		if(PlayerPrefs.GetString(gameEnum.NoAds)=="true")
		{
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}
		// For example, with g_iTotalLevelInGame at 20, a saved level count of 20 or more hides the
		// levels button. When the car count is also at its total, both unlock buttons are hidden.
		if(PlayerPrefs.GetInt(GlobalVariables.g_SLevelsEnabled) >= GlobalVariables.g_iTotalLevelInGame)
		{
			Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledCarCount) >= GlobalVariables.g_iTotalCarsInGame  && PlayerPrefs.GetInt(GlobalVariables.g_SLevelsEnabled) >= GlobalVariables.g_iTotalLevelInGame)
		{
			Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
		}
	}
	
	public GameObject Btn_Buy_NoAds;
	public GameObject Btn_Buy_UnLckAllLevels;
	public GameObject Btn_Buy_UnLckLvlnTrucks;
}

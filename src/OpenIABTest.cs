/*
 * Runs in-app billing for four gem packs and adds each pack's gems to a stored total once the
 * purchase is consumed. Start calls initialize, and when billing is reported as supported the
 * inventory is queried for the four SKUs and any purchase found there is consumed. The public
 * purchase methods start new purchases, which are consumed as soon as they succeed. Only the
 * consume success handler adds gems to the "Gemsscore" PlayerPrefs entry. The failure handlers do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using OpenIabPlugin;

public class OpenIABTest : MonoBehaviour
{
	

			
	


	const string STORE_CUSTOM = "store";
	const string SKU = "sku";




void OnEnable()
	{
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	/// <summary>
	/// The handlers are static event subscriptions, so they must be removed here. Otherwise a
	/// disabled or destroyed component would still be referenced and would keep reacting to billing
	/// callbacks.
	/// </summary>
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	void Start(){
		initialize();
	}
    #region Public API

    public void initialize()
    {
        // Maps a store name to its key. Only the Google entry is registered.
        Dictionary<string, string> storeKeys = new Dictionary<string, string>();
        storeKeys.Add(OpenIAB.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        OpenIAB.init(storeKeys);
    }

	/// <summary>
	/// An empty string goes as the second argument. No gems are granted here, only after the
	/// purchase is consumed.
	/// </summary>
	public void purchaseA()
	{
		OpenIAB.purchaseProduct("gems_1000",string.Empty);

	}
	public void purchaseB()
	{
		OpenIAB.purchaseProduct("gems_5000",string.Empty);
		
	}
	public void purchaseC()
	{
		OpenIAB.purchaseProduct("gems_10000",string.Empty);
		
	}
	public void purchaseD()
	{
		OpenIAB.purchaseProduct("gems_55000",string.Empty);
		
	}

    #endregion


    #region Billing Supported event handling

    void billingSupportedEvent()
    {
        // This SKU list has to match the names used in the purchase methods and switches. A SKU
        // missing here is never looked up, so it is never consumed at startup.
        OpenIAB.queryInventory(new string[] {"gems_1000","gems_5000", "gems_10000","gems_55000"});
    }

    void billingNotSupportedEvent( string error )
    {
    }
    #endregion


    #region Inventory (querry) events handling

    void queryInventorySucceededEvent( Inventory inventory )
    {

		Purchase purchaseOne = inventory.GetPurchase("gems_1000");
		Purchase purchaseTwo = inventory.GetPurchase("gems_5000");
		Purchase purchaseThree = inventory.GetPurchase("gems_10000");
		Purchase purchaseFour = inventory.GetPurchase("gems_55000");


		// GetPurchase returns null for SKUs the inventory does not hold. Any purchase that is held
		// gets consumed, which sends it through consumePurchaseSucceededEvent to be credited.
		if (purchaseOne != null)
		{
			OpenIAB.consumeProduct(inventory.GetPurchase("gems_1000"));
		}
		if (purchaseTwo != null)
		{
			OpenIAB.consumeProduct(inventory.GetPurchase("gems_5000"));
		}
		if (purchaseThree != null)
		{
			OpenIAB.consumeProduct(inventory.GetPurchase("gems_10000"));
		}
		if (purchaseFour != null)
		{
			OpenIAB.consumeProduct(inventory.GetPurchase("gems_55000"));
		}
    }
    void queryInventoryFailedEvent(string error)
	{
    }
    #endregion


    #region Purchase  events handling

	void purchaseSucceededEvent(Purchase purchase)
	{
		// Unlisted SKUs match no case and are not consumed.
		switch (purchase.Sku) {
		case "gems_1000":
			OpenIAB.consumeProduct (purchase);
			break;

		case "gems_5000":
			OpenIAB.consumeProduct (purchase);
			break;

		case "gems_10000":
			OpenIAB.consumeProduct (purchase);
			break;
	
		case "gems_55000":
			OpenIAB.consumeProduct (purchase);
			break;

		   }
	}



	void purchaseFailedEvent(string error)
	{
    }

    #endregion


    #region Consume (purchase) events handling
	void consumePurchaseSucceededEvent(Purchase purchase)
	{
		switch (purchase.Sku) {
			case "gems_1000":
			{
				// GetInt returns 0 when the key is absent, so a first gems_1000 consume stores
				// 1000. A later gems_5000 consume then stores 6000.
				int scoreG = PlayerPrefs.GetInt("Gemsscore");
				PlayerPrefs.SetInt ("Gemsscore", scoreG+1000);
				break;
			}
			case "gems_5000":
			{
				int scoreG = PlayerPrefs.GetInt("Gemsscore");
				PlayerPrefs.SetInt ("Gemsscore", scoreG+5000);
				break;
			}
			case "gems_10000":
			{
				int scoreG = PlayerPrefs.GetInt("Gemsscore");
				PlayerPrefs.SetInt ("Gemsscore", scoreG+10000);
				break;
			}
			case "gems_55000":
			{
				int scoreG = PlayerPrefs.GetInt("Gemsscore");
				PlayerPrefs.SetInt ("Gemsscore", scoreG+55000);
				break;
			}
		}

	}


    void consumePurchaseFailedEvent(string error)
	{

    }
    #endregion
}

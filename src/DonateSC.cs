/*
 * A shop button that sells either premium status (TYPE 0) or a coin pack (TYPE 1 to 4) through
 * OpenIAB billing events. Start picks the coin amount from TYPE and shows a localized label.
 * Releasing the mouse moves the "SLOY" object to the centre and requests the SKU Global.SKU plus
 * TYPE. The success, purchase failure, consume failure and restore failure callbacks move "SLOY"
 * back to (-100, -100). A successful matching purchase adds coins to the "COINS" PlayerPrefs value
 * or stores premium, then consumes the purchase.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

using OnePF;

public class DonateSC : MonoBehaviour {

	public int TYPE;
	/// <summary>
	/// Stays 500 only when TYPE is outside 0 to 4, since the switch in Start has no default.
	/// </summary>
	int amount = 500;
	TextMesh cot;
	int coins;
	
	public TextMesh txt;
	Vector3 pos = new Vector3(0f,0f,0f);

	// Use this for initialization
	
	void Awake(){		
		// These are static events, so each handler added here is removed in OnDestroy to stop
		// destroyed buttons from receiving callbacks.
		OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
	}
	
	void OnDestroy () {
		OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent-= OnRestoreFailed;
	}

	void Start () {

		cot = GameObject.Find("coint").GetComponent<TextMesh>();
		cot.text = "x " + PlayerPrefs.GetInt("COINS");
		switch(TYPE){
			case 0: amount = 0;break;
			case 1: amount = 1000;break;
			case 2: amount = 5000;break;
			case 3: amount = 10000;break;
			case 4: amount = 20000;break;
		}
		if(TYPE==0){
			if(Global.prem){
				txt.text = Global.lang["You have premium"];
			}
			else{
				txt.text = Global.lang["Buy premium"];
			}
		}
		else{
			txt.text = Global.lang["Buy"] + " " + amount + Global.lang["coins_many"];
		}
	}

	void Update () {


	}
	
	void OnMouseUp(){
		if(Global.prem) if(TYPE==0)txt.text = Global.lang["You have premium"];
		// Reads as (!prem && TYPE==0) || TYPE>0: the premium button stops buying once owned, coin
		// packs always buy, and a negative TYPE does nothing.
		if(!Global.prem && TYPE==0 || TYPE>0){
			pos.y = 0f; 
			pos.x = 0f; 
			pos.z = -5f; 
			if(GameObject.Find("SLOY")!=null) GameObject.Find("SLOY").transform.position = pos;

			// The TYPE is appended as text, so TYPE 3 requests Global.SKU followed by "3".
			OpenIAB.purchaseProduct(Global.SKU + TYPE, string.Empty);
		
		}
	}
	
	void OnPurchaseSucceded (Purchase purchase) {
		pos.y = -100f; 
		pos.x = -100f; 
		pos.z = -5f; 
		if(GameObject.Find("SLOY")!=null) GameObject.Find("SLOY").transform.position = pos;

		// Item was succesfully purchased, check item's type and consume it
		if(purchase.Sku==Global.SKU + TYPE){
			// Every button instance gets every success event, so only the one whose SKU matched
			// reaches here.
			if(TYPE != 0){
				coins = PlayerPrefs.GetInt("COINS");
				// For example, TYPE 2 with 300 stored coins saves 5300.
				coins += amount;
				PlayerPrefs.SetInt("COINS", coins);
				PlayerPrefs.Save();
				cot.text = "x " + coins;

				OpenIAB.consumeProduct(purchase);
			}
			else{
				PlayerPrefs.SetInt("PREM", 1);
				PlayerPrefs.Save();
				// Sets the flag for the running session as well as storing it in "PREM".
				Global.prem = true;
				OpenIAB.consumeProduct(purchase);
			}
		}
	}
	
	void OnBillingSupported () 
	{

		string[] skus = new string[1];
		skus[0] = Global.SKU;
		// Runs once billing is reported available.
		OpenIAB.queryInventory(skus);
	
	}
	
	void OnBillingNotSupported (string error) {
		
	}
	
	void OnQueryInventoryFailed (string error) {
	}
	
	
	void OnPurchaseFailed (int errorCode, string error) {

		pos.y = -100f; 
		pos.x = -100f; 
		pos.z = -5f; 
		if(GameObject.Find("SLOY")!=null) GameObject.Find("SLOY").transform.position = pos;
	
	}
	
	void OnConsumePurchaseSucceeded (Purchase purchase) {
	}
	
	void OnConsumePurchaseFailed (string error) {
		pos.y = -100f; 
		pos.x = -100f; 
		pos.z = -5f; 
		if(GameObject.Find("SLOY")!=null) GameObject.Find("SLOY").transform.position = pos;

	}
	
	void OnTransactionRestored (string sku) {
	}
	
	void OnRestoreSucceeded () {
	}
	
	void OnRestoreFailed (string error) {
		pos.y = -100f; 
		pos.x = -100f; 
		pos.z = -5f; 
		if(GameObject.Find("SLOY")!=null) GameObject.Find("SLOY").transform.position = pos;
	}
	
}

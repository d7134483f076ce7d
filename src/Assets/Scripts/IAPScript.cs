using UnityEngine;
using System.Collections;
using Billing;

//In app purchases (on the object "IAP" in the menu scene): gets the store's prices and buys for the menu

public class IAPScript : MonoBehaviour {

	static string[] Products = new string[5] {"noads","xpsmall","xpmedium","xpbig","xpmax"}; //no ads first, as the menu splits the prices

	public void GetPrices(){
		string prices = Store.Price(Products[0]);
		for(int i = 1;i<Products.Length;i++){
			prices = prices + ";" + Store.Price(Products[i]);
		}
		Camera.main.SendMessage("SetIAPPrices",prices);
	}

	public void BuyNoAds(){ StartCoroutine(Buy(Products[0],"BoughtNoAds")); }
	public void BuyXPSmall(){ StartCoroutine(Buy(Products[1],"BoughtXPSmall")); }
	public void BuyXPMedium(){ StartCoroutine(Buy(Products[2],"BoughtXPMedium")); }
	public void BuyXPBig(){ StartCoroutine(Buy(Products[3],"BoughtXPBig")); }
	public void BuyXPMax(){ StartCoroutine(Buy(Products[4],"BoughtXPMax")); }

	IEnumerator Buy(string product, string bought){
		PurchaseRequest request = Store.Purchase(product);
		while(!request.Answered){
			yield return null;
		}
		if(request.Paid) Camera.main.SendMessage(bought);
		else Camera.main.SendMessage("IAPFailedBuy");
	}
}

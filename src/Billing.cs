/*
 * Keeps one persistent Billing object that maps integer SKU indices to store product IDs and sends
 * purchases through SmartIAP. Awake keeps the first instance across scene loads and destroys later
 * copies, so OnBuySuccess is hooked as the purchase callback only once. A completed purchase
 * either turns ads off or stores a PlayerPrefs flag under the SKU string. Const.IsSelectedUnlocked
 * later checks that flag.
 */
using UnityEngine;

public class Billing : MonoBehaviour {
    public string[] skus;                               // This needs correspond to those you defined in the Google Play store
    public static string NO_ADS_SKU = "com.brasalix.noads";
    public static Billing Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;        
            DontDestroyOnLoad(this);
            SmartIAP.Instance().onPurchaseCompleted = OnBuySuccess;
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
    }

    SmartIAPItem GetItemInfo(int skuId)
    {
        return SmartIAP.Instance().GetItemInfo(skus[skuId]);
        
    }

	public string GetPriceStr(int skuId) {
		SmartIAPItem itemDetail = Instance.GetItemInfo(skuId);
	    if (itemDetail != null)
	    {	        
			return itemDetail.formattedPrice;
	    }
		// Fallback text shown when the store returns no details for this index.
		return "$0.99";

	}
	
    public void BuyItem(int skuId)
    {
        // An index at or past the end is logged and the purchase is skipped.
        if (skuId >= skus.Length)
        {
            Debug.LogError("make sure sku[" + skuId + "] is well configured on the store");
            return;
        }

        SmartIAP.Instance().Purchase(skus[skuId]);
    }


    public static void UnlockItem(string sku)
    {
        PlayerPrefs.SetInt(sku, 1);
        PlayerPrefs.Save();
    }

    public static void RemoveAds() {
        AdMgr.ShowAds = false;

        PlayerPrefs.SetInt(NO_ADS_SKU, 1);
        PlayerPrefs.Save();
    }



    public int GetSkuId(string sku) {
        for (int i = 0; i < skus.Length; i++) {
            if (skus[i] == sku) {
                return i;
            }
        }
        Debug.LogError("could not find sku " + sku);
        // An unknown SKU is logged and yields index 0, the same as the first entry.
        return 0;
    }

    public void OnBuySuccess(string sku)
    {
    	if (sku == NO_ADS_SKU) {
    		RemoveAds();
    	} else {
   	        UnlockItem(sku);
	        Analytics.Log(AnalyticEvents.PurchasedCharacter, "sku:" + sku);
  	    }
    }

	public void LogItemInfo(string sku) {
	}
    
}

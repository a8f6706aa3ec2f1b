/*
 * Controls the main menu's buttons and counts menu openings for interstitial ads. The button array
 * comes from the children in hierarchy order, and that order must match MainMenuButtonId.
 * ShowButtons always hides the leaderboard and achievements buttons, hides remove-ads when ads are
 * off and rate after rating, and applies the given value to the rest. UIMgr calls it through the
 * static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public enum MainMenuButtonId
{
    LB,
    ACH,
    Rate,
    RemoveAds,
}
public class UIMainMenuButtons : MonoBehaviour
{
    public static UIMainMenuButtons Instance;

	Button[] buttons;
    static bool hasRated = false;
    /// <summary>
    /// Static, so the count carries over between scenes and between enablings.
    /// </summary>
    public static int mainMenuCount = 0;

	void Awake()
	{
        Instance = this;
        buttons = GetComponentsInChildren<Button>();
        ShowButtons(true);
	}

    void OnEnable()
    {
        if (AdMgr.ShowAds)
        {
            mainMenuCount++;
            // The third, sixth and later multiples of three openings with ads on show an
            // interstitial.
            if (mainMenuCount % 3 == 0)
            {
                if (AdMgr.HasInterstitial)
                {
                    ChartboostAd.Instance().ShowInterstitialAd();
                }
                else
                {
                    AdmobAd.Instance().ShowInterstitialAd();
                }
            }
        }
    }


	public void ShowButtons(bool value)
	{
		for (int i=0; i< buttons.Length; i++)
		{
			// Indices 0 and 1 are LB and ACH, so those buttons are hidden whatever value is
			// passed.
			if (i == (int)MainMenuButtonId.ACH || i == (int)MainMenuButtonId.LB)
			{
				buttons[i].gameObject.SetActive(false); //remove ach / lb button.
			}
            else if (i == (int)MainMenuButtonId.RemoveAds && !AdMgr.ShowAds)
            {
                buttons[i].gameObject.SetActive(false); //remove RemoveAds button.
            }
            else if (i == (int)MainMenuButtonId.Rate && hasRated)
            {
                buttons[i].gameObject.SetActive(false); // remove the rate game button
            }
            else
            {
                // Only the Rate and RemoveAds buttons, and any beyond index 3, can reach this
                // branch.
                buttons[i].gameObject.SetActive(value);
            }
		}		
	}

    public void OnRate()
    {
        Application.OpenURL("market://details?id=com.zalvirex.zoolanding");
    }

	public void OnACH()
	{
		GameCenter.ViewAchievements();
	}
	
	// Leaderboard is clicked
	public void OnLB()
	{
		GameCenter.ViewLeaderboards();
	}

    public void OnRemoveAds()
    {
        // Debug builds also remove ads directly, then still start the store purchase.
        if (Debug.isDebugBuild)
            Billing.RemoveAds();

        SmartIAP.Instance().Purchase(Billing.NO_ADS_SKU);
    }
}

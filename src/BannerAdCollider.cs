/*
 * Each frame, shows the banner-ad button object only while ads are enabled.
 */
using UnityEngine;

public class BannerAdCollider : MonoBehaviour
{
	public GameObject bannerAdBtn;

	// Update is called once per frame
	void Update ()
	{
		bannerAdBtn.SetActive(AdMgr.ShowAds);
	}
}

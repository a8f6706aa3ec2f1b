/*
 * Each frame, keeps the collider object active exactly while a cross-promo ad is showing.
 */
using UnityEngine;

public class CrossPromoAdCollider : MonoBehaviour
{
	public GameObject colliderGO;

	void Update ()
	{
		if (colliderGO.activeInHierarchy && !AdMgr.ShowingCrossPromo)
		{
			colliderGO.SetActive(false);
		}
		if (!colliderGO.activeInHierarchy && AdMgr.ShowingCrossPromo)
		{
			colliderGO.SetActive(true);
		}
	}
}

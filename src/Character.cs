/*
 * Creates one child per animation prefab, hides them all, then shows only the climb animation.
 */
using UnityEngine;

public class Character : MonoBehaviour {
	public GameObject[] animPrefabs;
	private GameObject[] animGOs;

	void Start () {
		CreateAnims();
		HideAll();
		ShowAnim(Enums.AnimType.Climb);
	}
	
	void CreateAnims()
	{
		animGOs = new GameObject[animPrefabs.Length];
		for (int i = 0; i < animPrefabs.Length; i++)
		{
			animGOs[i] = Instantiate(animPrefabs[i]) as GameObject;
			animGOs[i].transform.parent = transform;
			animGOs[i].transform.localScale = Vector3.one;
			animGOs[i].transform.localPosition = Vector3.zero;
		}
	}
	
	void HideAll()
	{
		for (int i = 0; i < animGOs.Length; i++)
		{
			animGOs[i].SetActive(false);
		}
	}

	public void ShowAnim(Enums.AnimType animType)
	{
		// The index is the AnimType integer value, so animPrefabs must follow the enum's order.
		// Other animations are not hidden here, so call HideAll first to switch animations.
		animGOs[(int)animType].SetActive(true);
	}

}

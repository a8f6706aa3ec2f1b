/*
 * Loads the climb and fall animation prefabs from Resources as children of this object, scaled in
 * x and y only, and rebuilds them when the selected character changes.
 */
using UnityEngine;

public class AnimsLoader : MonoBehaviour
{
	public bool loadClimbAnim = true;
	public bool loadFallAnim = true;
	private Enums.CharacterType lastCharacter;
	private GameObject[] animsGO;
	
	public float scale = 0.6f;
	
	void Awake()
	{
		// One slot per AnimType value, indexed by the enum's integer value; slots for animations
		// that are switched off stay null.
		animsGO = new GameObject[System.Enum.GetValues(typeof(Enums.AnimType)).Length];
	}

	// Use this for initialization
	void Start ()
	{
		CreateAnims();
	}
	
	void LoadAnimFromResources(Enums.AnimType animType)
	{
		// The resource path depends only on the animation type passed to Const.GetResourcePath.
		Object animPrefab = Resources.Load(Const.GetResourcePath(animType), typeof(GameObject));
		animsGO[(int)animType] = Instantiate(animPrefab) as GameObject;
		animsGO[(int)animType].transform.parent = transform;
		animsGO[(int)animType].transform.localPosition = Vector3.zero;
		animsGO[(int)animType].transform.localScale = new Vector3(scale,scale,1);
	}
	
	void CreateAnims()
	{
		if (loadClimbAnim)
		{
			LoadAnimFromResources(Enums.AnimType.Climb);
		}
		if (loadFallAnim)
		{
			LoadAnimFromResources(Enums.AnimType.Fall);
		}
	}

	void DestroyAnims()
	{
		for (int i = 0; i < animsGO.Length; i++)
		{
			Destroy(animsGO[i]);
		}
	}
	
	void Update()
	{
		// lastCharacter starts at the enum's default value, so if another character is selected
		// the animations built in Start are replaced on the first frame.
		if (lastCharacter != Const.SelectedCharacter)
		{
			lastCharacter = Const.SelectedCharacter;
			DestroyAnims();
			CreateAnims();
		}
	}

}

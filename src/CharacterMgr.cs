/*
 * A single persistent object that creates one child per character prefab and keeps only the
 * selected character active.
 */
using UnityEngine;

public class CharacterMgr : MonoBehaviour
{	
	public GameObject[] prefabs;
	private GameObject[] go;
	
	public float scale = 1;
	
	/// <summary>
	/// Starts at -1 so the first Update always activates a character.
	/// </summary>
	private int lastSelectedId = -1;
	
	public static CharacterMgr Instance = null;

	void Awake()
	{
		if(Instance == null){
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		} else {
			DestroyImmediate(this.gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		CreateCharacters();
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if (lastSelectedId!=(int)Const.SelectedCharacter)
		{
			lastSelectedId = (int)Const.SelectedCharacter;
			HideAll();
			// The prefab array must follow the CharacterType integer order, or the wrong model is
			// shown.
			go[(int)Const.SelectedCharacter].SetActive(true);
		}
	
	}
	
	
	void CreateCharacters()
	{
		go = new GameObject[prefabs.Length];
		for (int i = 0; i < prefabs.Length; i++)
		{
			go[i] = Instantiate(prefabs[i]) as GameObject;
			go[i].transform.parent = transform;
			go[i].transform.localScale = Vector3.one*scale;
			go[i].transform.localPosition = Vector3.zero;
		}
	}
	
	void HideAll()
	{
		for (int i = 0; i < prefabs.Length; i++)
		{
			go[i].SetActive(false);
		}
	}
}

/*
 * Sets this object's Canvas onto the character-select UI sorting layer at start.
 */
using UnityEngine;

public class SortingForce : MonoBehaviour
{
	void Start()
	{
		GetComponent<Canvas>().sortingLayerName = "UI_CharacterSelect";
	}
	
	void Update()
	{
		
	}
}

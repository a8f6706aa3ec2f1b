using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the selected character's two-line name into this object's Text every frame.
/// </summary>
public class CharacterToText : MonoBehaviour
{
	public string[] characterFirstName;
	public string[] characterSecondName;
	
	string outputName;
	
	public void CharacterSet()
	{
		// Both arrays are indexed by the selected character's integer value, so each needs an
		// entry for every selectable character.
		outputName = characterFirstName[(int)Const.SelectedCharacter] + "\n" + characterSecondName[(int)Const.SelectedCharacter];
		GetComponent<Text>().text = outputName;
	}
	
	// Update is called once per frame
	void Update () {
		CharacterSet();
	}
}

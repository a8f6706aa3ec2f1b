/*
 * Menu handlers: LoadStage logs the chosen character and loads the game scene, and the toggles
 * step Const.SelectedCharacter through the enum, wrapping at both ends.
 */
using System;
using UnityEngine;

public class MenuCalls : MonoBehaviour
{
	public static MenuCalls Instance;
	
	void Awake() {
		Instance = this;
	}
	
	public void LoadStage() {
		Analytics.Log(AnalyticEvents.SelectedCharacter, "SelectedCharacter:" + Const.SelectedCharacter.ToString());
		
		Application.LoadLevel("game");
		// Cleared so that Player.Awake loads the selected character's animations instead of
		// keeping the scene's prefabs.
		Const.editorStart = false;
	}
	
	public void LeftToggle() {
		Const.SelectedCharacter--;
		if ((int)Const.SelectedCharacter < 0) {
			Const.SelectedCharacter = (Enums.CharacterType)(Enum.GetValues(typeof(Enums.CharacterType)).Length-1);
		}	
	}
	
	public void RightToggle() {
		Const.SelectedCharacter++;
		if ((int)Const.SelectedCharacter >= Enum.GetValues(typeof(Enums.CharacterType)).Length) {
			Const.SelectedCharacter = 0;
		}	
	}

	
}

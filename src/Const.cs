/*
 * Static game-wide state shared by the menu and game scenes: the selected character, per-run
 * counters and the two high scores. Reset clears the run counters. UpdateHighScores raises the
 * stored bests and writes them to PlayerPrefs without calling Save. GetHighScores reads them back
 * and gets 0 when a key is absent.
 */
using System;
using UnityEngine;

public static class Const
{
	public static Enums.CharacterType SelectedCharacter;
	public static int NumPickupsObtained;
	public static bool editorStart = true;
	
	public static string ANIM_PATH = "Anims/";
	
	public static int playerScore;
	public static int climbScore = 1;
	
	public static int foodHighScore;
	public static int climbHighScore;
	
	public static int SelectedSkuId {
		get {
			// sku id is the order of the char +1. 0 means default and always free
			return (int)SelectedCharacter + 1;
		}
	}
	
	public static string GetResourcePath(Enums.AnimType animType) {
		// Example: Croc with AnimType Climb gives Anims/croc_climb.
		return ANIM_PATH + SelectedCharacter.ToString().ToLower() + "_" + animType.ToString().ToLower();
	}
	
	public static void Reset() {
		NumPickupsObtained = 0;
		playerScore = 0;
		climbScore = 1;
	}
	
	public static void UpdateHighScores() {
		if (playerScore > foodHighScore) {
			foodHighScore = playerScore;
		}
		
		if (climbScore > climbHighScore) {
			climbHighScore = climbScore;
		}
		
		PlayerPrefs.SetInt("FoodHighScore", foodHighScore);
		PlayerPrefs.SetInt("ClimbHighScore", climbHighScore);
	}
	
	public static void GetHighScores() {
		foodHighScore = PlayerPrefs.GetInt("FoodHighScore");
		climbHighScore = PlayerPrefs.GetInt("ClimbHighScore");
	}

	public static bool IsSelectedUnlocked() {
		// first char is free
		if (SelectedCharacter == Enums.CharacterType.Croc) {
			return true;
		}
	
		// for others, check playerpref
		if (Billing.Instance && PlayerPrefs.HasKey(Billing.Instance.skus[SelectedSkuId])) {
			return true;
		}
		
		return false;
		
	}

}

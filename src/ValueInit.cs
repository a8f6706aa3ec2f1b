/*
 * Loads both saved high scores into Const when the scene starts.
 */
using UnityEngine;

public class ValueInit : MonoBehaviour
{
	void Start() {
		Const.foodHighScore = PlayerPrefs.GetInt("FoodHighScore");
		Const.climbHighScore = PlayerPrefs.GetInt("ClimbHighScore");
	}
	
}

/*
 * When an object tagged Player enters this trigger, adds scoreValue to the shared score and plays
 * a pickup sound if an AudioController exists.
 */
using UnityEngine;

public class FoodPickup : MonoBehaviour 
{
	public int scoreValue;
	void OnTriggerEnter2D(Collider2D sensor)
	{
		if (sensor.transform.tag == "Player")
		{
			if (AudioController.Instance)
				AudioController.Play("FoodGet"); 
				
		 	 Const.playerScore += scoreValue; 
		}
	}
}

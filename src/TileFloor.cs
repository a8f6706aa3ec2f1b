/*
 * Adds one climb point the first time the player enters its trigger.
 */
using UnityEngine;

public class TileFloor : MonoBehaviour
{
	private bool useOnce = true;
	
	void OnTriggerEnter2D(Collider2D sensor) {
		if (sensor.transform.tag == "Player" && useOnce) {
			Const.climbScore++;
			useOnce = false;
		}				
	}
}

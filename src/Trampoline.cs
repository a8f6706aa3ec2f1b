/*
 * On a bounce, plays the + sign forward once so that it destroys itself at the end, spawns a burst
 * effect and removes the trampoline.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
	public SpritesAnim handAnim; // (the + sign)
	public GameObject destroyFx;
	
	public void OnJump() {
		handAnim.playReversed = false;
		handAnim.Reset();
		handAnim.destroyOnEnd = true;
		handAnim.animFPS = 24;
		handAnim.pingPong = false;
		handAnim.Play ();
		
		Instantiate(destroyFx, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}

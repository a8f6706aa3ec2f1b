/*
 * Falling obstacle body. It destroys itself on entering a trigger tagged Bounds. When it hits the
 * player while the game is still running, it knocks itself sideways. Each physics step caps its
 * downward speed at 15.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public float pushForce = 5f;
	private static float maxFallSpeed = 15f;
	TrailRenderer trail;
	Rigidbody2D myRigidbody;	
	
	void Awake() {
		trail = GetComponentInChildren<TrailRenderer>();
		myRigidbody = GetComponent<Rigidbody2D>();		
	}
	
	void OnTriggerEnter2D(Collider2D sensor) {
		if (sensor.transform.tag == "Bounds") {
			Destroy(gameObject);
		}				
	}
	
	void OnCollisionEnter2D(Collision2D sensor) {
		if (Player.Instance.PlayerState == PlayerState.GameOver) {
			return;
		}
		
		if (sensor.transform.tag == "Player") {

			if (Player.Instance.PlayerState != PlayerState.GameOver) {
				AudioController.Play("ObstacleHit");
			}
			
			if (trail) {
				trail.enabled = false;	
			}
			
			// An obstacle left of x = 0 is pushed further left and any other is pushed right, so
			// it bounces away from the centre.
			if (transform.position.x < 0f) {
				GetComponent<Rigidbody2D>().AddForce((Vector2.right * -pushForce), ForceMode2D.Impulse);					
			} else {
				GetComponent<Rigidbody2D>().AddForce((Vector2.right * pushForce), ForceMode2D.Impulse);			
			}
		}		
	}
	
	void FixedUpdate() {
		// cap fall speed
		if (myRigidbody.velocity.y < -maxFallSpeed) {
			Vector2 vel = myRigidbody.velocity;
			vel.y = -maxFallSpeed;
			myRigidbody.velocity = vel;
		}
	}
}

/*
 * Plays the game-over jingle once and sets the window animator's game-over flag once the player
 * state becomes GameOver.
 */
using UnityEngine;

// Wrapper for the GameOver window
public class GameOverHandler : MonoBehaviour
{
	Animator getAnim;
	bool playOnce;
	
	void Start () 
	{
		playOnce = true;
		getAnim = GetComponent<Animator>();
	}
	
	void Update () 
	{
		if (Player.Instance.PlayerState == PlayerState.GameOver)
		{
			if (playOnce)
			{
				AudioController.Play("GameOverJingle");
				// Clearing the flag keeps the jingle from replaying on every frame that the state
				// stays GameOver.
				playOnce = false;
			}

			getAnim.SetBool("isGameover", true);
		}
	}
}

/*
 * Each frame, sets which HUD controls are visible from the pause state (a time scale of zero) and
 * the player's game-over state.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	public GameObject restartBtnGO;
	public GameObject pauseBtnGO;
	public GameObject pauseOverlayGO;
	
	void Start () 
	{
		pauseOverlayGO.SetActive(false);
	}
	
	void Update () 
	{
		UpdateButtons();
	}
	
	void UpdateButtons()
	{
        if (Time.timeScale == 0.0f)
        {
            pauseOverlayGO.SetActive(true);
        }
        else
        {
            pauseOverlayGO.SetActive(false);
        }

		// This check runs after the pause check, so at game over the overlay is hidden even while
		// time is paused.
		if (Player.Instance.PlayerState == PlayerState.GameOver)
		{
			restartBtnGO.SetActive(false);
			pauseBtnGO.SetActive(false);
			pauseOverlayGO.SetActive(false);
		}
		else
		{
			restartBtnGO.SetActive(true);
			pauseBtnGO.SetActive(true);
		}
	}
}

/*
 * Handles HUD button events: restart, pause toggle, and leaving for the character-select or title
 * scene.
 */
using UnityEngine;
using System.Collections;

public class HudListener : MonoBehaviour
{

    /// <summary>
    /// Static, so the count survives the scene reload that each restart performs.
    /// </summary>
    public static int retryCount = 0; //display interstitial Ad after 3 restarts

    // Called when RESTART button is clicked
    public void OnRestart()
    {

        Analytics.Log(AnalyticEvents.Restart);

        // Any button handler that resets or leaves the scene should also restore the time scale,
        // since a paused game would otherwise stay frozen.
        StartCoroutine("ResetCoroutine");
    }
    IEnumerator ResetCoroutine()
    {
        if(AdMgr.ShowAds)
        {
            retryCount++;
            // With ads on, the third, sixth and later multiples of three restarts show an
            // interstitial from whichever provider AdMgr reports as available.
            if (retryCount % 3 == 0)
            {
                if (AdMgr.HasInterstitial)
                {
                    ChartboostAd.Instance().ShowInterstitialAd();
                }
                else
                {
                    AdmobAd.Instance().ShowInterstitialAd();
                }
            }
        }

        // The time scale goes back to 1 before reloading, so restarting from pause does not leave
        // the new scene frozen.
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
        Const.Reset();
        yield break;		
    }


	// Called when PAUSE button is clicked
	public void OnPause()
	{
		// Pause toggles both the time scale and the music together, so the two always flip as a
		// pair.
		if (Time.timeScale == 0.0f)
		{
			AudioController.UnpauseMusic(0);
			Time.timeScale = 1.0f;
		}
		else
		{
			AudioController.PauseMusic(0);
			Time.timeScale = 0.0f;
		}
	}
	
	// To the Menu Button clicked
	public void OnCharacterSelect()
	{
		// Clears the run's counters before leaving, so the next run starts from zero.
		Const.NumPickupsObtained = 0;
		Const.climbScore = 0;
		Const.playerScore = 0;
		Time.timeScale = 1.0f;
		Application.LoadLevel("char_select");
	}
	
	// Main Screen Button clicked
	public void OnMainScreen()
	{
		Const.NumPickupsObtained = 0;
		Const.climbScore = 0;
		Const.playerScore = 0;
		Time.timeScale = 1.0f;
		Application.LoadLevel("title_screen");
	}
}

/*
 * Wraps Unity's Social API for sign-in, achievements and leaderboards behind one persistent
 * singleton. Awake keeps the first instance across scene loads and destroys any later duplicate.
 * Start begins authentication, and its callback sets a static flag. The static submit and view
 * methods can then be called from anywhere. Progress is converted to a percentage and scores are
 * clamped before they are reported, and the report callbacks ignore the result.
 */
using UnityEngine;
public class GameCenter : MonoBehaviour
{
	/// <summary>
	/// Upper bound applied to every score passed through SubmitScore.
	/// </summary>
	public static int LB_MAXVALUE = 9999;

	public static string LB_HighScore = "com.zoolanding.lb.highscore";
	
	public static string ACH_Score100 = "com.zoolanding.ach.score100";
	public static string ACH_Score500 = "com.zoolanding.ach.score500";
	public static string ACH_Score1000 = "com.zoolanding.ach.score1000";
	public static string ACH_Score2500 = "com.zoolanding.ach.score2500";
	public static string ACH_Score5000 = "com.zoolanding.ach.score5000";

    /// <summary>
    /// Static, so the login state survives scene loads and is shared by every caller; only a
    /// successful authentication callback sets it to true.
    /// </summary>
    private static bool userIsLoggedIn;


    public static GameCenter Instance; //Singleton

    public static bool IsUserLoggedIn()
    {
        return userIsLoggedIn;
    }

    void Awake()
    {
        if (Instance == null)
        { //No instance exists yet, it's time to become it
            Instance = this;
            DontDestroyOnLoad(gameObject); //Do not destroy this object between scene loads
        }
        else //Instance already exists, kill this object
        {
            // DestroyImmediate removes the duplicate in this frame, so its Start never runs a
            // second Login.
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start () {
		Login ();
	}

	public void Login(){
        // Once signed in, later calls skip authentication; after a failure the flag stays false,
        // so a later call tries again.
        if (userIsLoggedIn)
            return;

		Social.localUser.Authenticate(ProcessAuthentication);
	}

	public static void ViewAchievements(){
		Social.ShowAchievementsUI ();
	}

	public static void SubmitAchievementProgress(string achName, int curVal, int maxVal){
		// Turns a raw value into a percentage; for example, curVal 250 with maxVal 500 gives 50.
		float outProgress = (float)curVal / maxVal * 100;
		SubmitAchievement (achName, outProgress);
	}

	static void SubmitAchievement(string achName, double progress){
		ReportAchievement(achName, progress);
	}

	public static void ViewLeaderboards(){
		Social.ShowLeaderboardUI ();
	}

	public static void SubmitScore(string leaderboardID, long score){

		// Clamps to 0..9999 through the float overload; for example, 12000 is reported as 9999 and
		// -5 as 0.
		score = (long)Mathf.Clamp(score, 0, LB_MAXVALUE);
		ReportScore (score,leaderboardID);
	}

	void ProcessAuthentication (bool success) {
		if (success) {
			userIsLoggedIn = true;
		}
		else {
		}
	}
	
	static void ReportAchievement (string achievementId, double progress) {
		Social.ReportProgress (achievementId, progress, (bool success) => {});
	}
	
	static void ReportScore (long score, string leaderboardID) {
		Social.ReportScore (score, leaderboardID, (bool success) => {});
	}
}

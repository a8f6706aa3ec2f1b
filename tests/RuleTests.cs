// The rules, branches and error paths the jobs rest on, grouped per part, through the scenes the
// start builds. What a job's test already takes is not taken again here.
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit tests that drive the game through the Game and Host helpers. Each test starts a scene by
/// name and changes static state (Const, AdMgr, HudListener, PlayerPrefs) or scene objects. It then
/// advances time with "wait" commands, taps, clicks, touches or single frames, and asserts on the
/// returned text, the log or object state. Since this state is static and shared, each test sets
/// the values it checks after starting its scene.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Read on every use, so it returns whichever Player.Instance the current scene holds.
	/// </summary>
	static Player player { get { return Player.Instance; } }

	[Fact]
	public void Const_UnlocksTheFreeAndTheBoughtCharactersAndKeepsTheBestScores()
	{
		Game.Start("char_select");
		Assert.True(Const.IsSelectedUnlocked());
		// Setting the pref alone does not make Tiger count as unlocked here; the check only passes
		// after the title screen loads.
		Const.SelectedCharacter = Enums.CharacterType.Tiger;
		PlayerPrefs.SetInt("character.tiger", 1);
		Assert.False(Const.IsSelectedUnlocked());
		Game.Start("title_screen");
		Assert.True(Const.IsSelectedUnlocked());
		Const.SelectedCharacter = Enums.CharacterType.Shark;
		Assert.False(Const.IsSelectedUnlocked());
		// With food best 9 and score 3, the food best stays 9; with climb best 1 and climb score
		// 4, the climb best rises to 4.
		Const.foodHighScore = 9;
		Const.climbHighScore = 1;
		Const.playerScore = 3;
		Const.climbScore = 4;
		Const.UpdateHighScores();
		Assert.Equal(9, PlayerPrefs.GetInt("FoodHighScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("ClimbHighScore"));
	}

	[Fact]
	public void ScoreRows_PlaceDigitsLeftAndBlankTheRest()
	{
		Game.Start("game");
		foreach (int score in new[] { 1234, 345, 56, 7 })
		{
			Const.playerScore = score;
			// Digits are left-aligned and padded to four places, so 56 is expected as "56  ".
			Assert.Contains("digits: [" + score.ToString().PadRight(4) + "]", Game.Do("wait 0.02"));
		}
		// Negative scores show as a single 0 in both rows.
		Const.playerScore = -5;
		Const.climbScore = -2;
		Assert.Contains("digits: [0   ] [0   ]", Game.Do("wait 0.02"));
	}

	[Fact]
	public void AdMgr_KeepsAdsOnWhenTheNoAdsPrefIsZero()
	{
		Game.Start("splash");
		PlayerPrefs.SetInt(Billing.NO_ADS_SKU, 0);
		// ShowAds is cleared first, so the assertion that follows proves the title screen turns it
		// back on from the zero pref.
		AdMgr.ShowAds = false;
		Host.Load("title_screen");
		Assert.Contains("RemoveAds", Game.Do("wait 0.1"));
		Assert.True(AdMgr.ShowAds);
	}

	[Fact]
	public void Billing_FindsSkusAndLogsAnUnknownOne()
	{
		Game.Start("title_screen");
		Assert.Equal(3, Billing.Instance.GetSkuId("character.giraffe"));
		// An unknown sku returns 0 and also logs an error.
		Assert.Equal(0, Billing.Instance.GetSkuId("character.dragon"));
		Assert.Contains("error: could not find sku character.dragon", Game.Log());
	}

	[Fact]
	public void Player_SpeedFactorFollowsTheClimbTimeAndIsFullAtGameOver()
	{
		Game.Start("game");
		Game.Do("wait 3");
		Assert.Equal(0.1f, player.GetPlayerSpeedFactor(), 2);
		player.SetState(PlayerState.GameOver);
		// At game over the factor is 1, and a tap no longer moves the player sideways.
		Assert.Equal(1, player.GetPlayerSpeedFactor());
		float x = player.transform.position.x;
		Game.Do("tap");
		Assert.Equal(x, player.transform.position.x);
	}

	[Fact]
	public void Player_TrampolineSavesOnlyOnTheWayDown()
	{
		Game.Start("game");
		Game.Do("wait 0.1");
		Pickup jumper = Host.All<Pickup>().Find(p => p.spawnJumper);
		// The pickup that spawns a jumper is placed just above the player, which leads to the
		// trampoline found after the wait.
		jumper.transform.position = player.transform.position + new Vector3(0.1f, 1, 0);
		Game.Do("wait 0.3");
		Trampoline trampoline = Game.Find<Trampoline>();
		trampoline.transform.position = player.transform.position + new Vector3(0, 1, 0);
		Game.Do("wait 1");
		// Unity's bool conversion is false for a destroyed object, so this checks that the
		// trampoline survived being hit on the way up.
		Assert.True(trampoline);
		Assert.DoesNotContain("TrampolineSave", Game.Log());
	}

	[Fact]
	public void Camera_ZoomsOutWhileFallingAndNeverDropsBelowItsStart()
	{
		Game.Start("game");
		Game.Do("wait 2");
		player.SetState(PlayerState.Fall);
		Game.Do("wait 1");
		Assert.True(Camera.main.orthographicSize > 5);
		// Waits up to 5 for game over before checking that the camera is back at its starting
		// height.
		Game.Until(() => player.PlayerState == PlayerState.GameOver, 5);
		Game.Do("wait 2");
		Assert.Equal(5, Camera.main.transform.position.y);
	}

	[Fact]
	public void Obstacle_FallSpeedIsCapped()
	{
		Game.Start("game");
		Game.Find<ObstacleSpawner>().SpawnObstacle();
		Obstacle obstacle = Game.Find<Obstacle>();
		// A start at y=500 gives a long enough fall for the speed to reach its cap.
		obstacle.transform.position = new Vector3(0, 500, 0);
		Game.Do("wait 2");
		Assert.Equal(-15.2f, obstacle.GetComponent<Rigidbody2D>().velocity.y, 1);
	}

	[Fact]
	public void SpritesAnim_LoopsPingPongsAndDestroysOnEnd()
	{
		Game.Start("game");
		Assert.Equal("0123012", Frames(Anim(), 7));
		SpritesAnim pingPong = Anim();
		pingPong.loop = false;
		pingPong.pingPong = true;
		// Ping-pong plays 0123, comes back 210, then holds frame 0.
		Assert.Equal("01232100", Frames(pingPong, 8));
		SpritesAnim once = Anim();
		once.loop = false;
		once.destroyOnEnd = true;
		Assert.Equal("0123", Frames(once, 4));
		// The destroyed object converts to false.
		Assert.False(once);
	}

	static SpritesAnim Anim()
	{
		GameObject prefab = (GameObject)Resources.Load("Anims/croc_fall", typeof(GameObject));
		SpritesAnim anim = ((GameObject)Object.Instantiate(prefab)).GetComponent<SpritesAnim>();
		// At 50 FPS the expected strings show one new sprite per Host.Frame.
		anim.animFPS = 50;
		return anim;
	}

	/// <summary>The last digit of the sprite shown in each of the next frames.</summary>
	static string Frames(SpritesAnim anim, int frames)
	{
		SpriteRenderer shows = anim.GetComponent<SpriteRenderer>();
		string shown = "";
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			string name = shows.sprite.name;
			// The last character of the sprite name is its frame digit.
			shown += name[name.Length - 1];
		}
		return shown;
	}

	[Fact]
	public void GameCenter_ClampsTheScoreAndReportsProgressInPercent()
	{
		Game.Start("title_screen");
		GameCenter.SubmitScore("board.clamp", 123456);
		GameCenter.SubmitAchievementProgress("ach.quarter", 250, 1000);
		GameCenter.ViewLeaderboards();
		GameCenter.ViewAchievements();
		string log = Game.Log();
		// 123456 is clamped to 9999, and 250 of 1000 is reported as 25%.
		Assert.Contains("board.clamp=9999", log);
		Assert.Contains("ach.quarter=25%", log);
	}

	[Fact]
	public void HudListener_ThirdRestartShowsAdmobWithoutChartboostAndNothingWithoutAds()
	{
		Game.Start("title_screen");
		Host.Load("game");
		Game.Do("wait 0.1");
		// A count of 2 makes the next Restart click the third one.
		HudListener.retryCount = 2;
		AdMgr.HasInterstitial = false;
		Game.Do("click Restart");
		Assert.Contains("ad: admob shows an interstitial", Game.Log());
		HudListener.retryCount = 2;
		AdMgr.ShowAds = false;
		Game.Do("click Restart");
		// With ads off, the third restart shows no interstitial at all.
		Assert.DoesNotContain("shows an interstitial", Game.Log());
	}

	[Fact]
	public void TouchInput_IgnoresAShortSwipe()
	{
		Game.Start("char_select");
		Host.Touch(500, TouchPhase.Began);
		// A 50-pixel swipe is too short, so Croc stays selected.
		Host.Touch(450, TouchPhase.Ended);
		Assert.Equal(Enums.CharacterType.Croc, Const.SelectedCharacter);
	}
}

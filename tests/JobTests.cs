// One test per job of the game, driven from the scenes the start builds, as the commands drive them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Read anew on each use, so after a reload it gives the new scene's player; the restart test
	/// keeps the old one in a local to compare.
	/// </summary>
	static Player player { get { return Player.Instance; } }

	/// <summary>The game scene as the title screen leads to it, with the kept managers.</summary>
	static void Play()
	{
		Game.Start("title_screen");
		Host.Load("game");
	}

	[Fact]
	public void Splash_HandsOverToTheTitleAfterItsWait()
	{
		Game.Start("splash");
		// The hand-over falls between 1.9 and 2.1 seconds after the load: still the splash after
		// 1.9, the title after another 0.2.
		Assert.StartsWith("[splash]", Game.Do("wait 1.9"));
		Assert.StartsWith("[title_screen]", Game.Do("wait 0.2"));
	}

	[Fact]
	public void TitleScreen_ShowsMusicHighScoreVersionMenuAndKeepsItsManagersOnce()
	{
		Game.Start("splash");
		// Set before the title loads, so its screen is expected to show 42, padded to four places
		// as "[42  ]".
		PlayerPrefs.SetInt("FoodHighScore", 42);
		Host.Load("title_screen");
		string screen = Game.Do("wait 0.1");
		Assert.Contains("buttons: Rate RemoveAds Options BannerAd", screen);
		Assert.Contains("\"v1.01.009\" | digits: [42  ]", screen);
		string log = Game.Log();
		Assert.Contains("music: TitleTheme", log);
		Assert.Contains("ad: admob loads an interstitial", log);
		// A second visit to the title must not add copies: each kept manager is expected exactly
		// once.
		Host.Load("title_screen");
		Game.Do("wait 0.1");
		Assert.Single(Host.All<AdMgr>());
		Assert.Single(Host.All<Billing>());
		Assert.Single(Host.All<GameCenter>());
		Assert.Single(Host.All<AudioController>());
	}

	[Fact]
	public void TapToGoOn_OpensTheCharacterSelect()
	{
		Game.Start("title_screen");
		Game.Do("wait 0.1");
		// The tap hides the menu buttons at once; the scene change comes within the next 1.1
		// seconds.
		Assert.DoesNotContain("Rate", Game.Do("tap"));
		Assert.StartsWith("[char_select]", Game.Do("wait 1.1"));
	}

	[Fact]
	public void Settings_OpenCloseMuteAndRestore()
	{
		Game.Start("title_screen");
		Game.Do("wait 0.1");
		Image popup = Game.Find<UISettingsButtons>().bg;
		// Opening lists the popup's buttons after Options and grows its background to 310; each
		// Audio click then toggles the global volume between 0 and 1 and the sprite between
		// audio_off and audio_on.
		Assert.Contains("Options RestoreIAP Audio", Game.Do("click Options"));
		Assert.Equal(310, popup.rectTransform.sizeDelta.y);
		Game.Do("click Audio");
		Assert.Equal(0, AudioController.GetGlobalVolume());
		Assert.Equal("audio_off", Game.Find<UIAudioBtn>().GetComponent<Image>().sprite.name);
		Game.Do("click Audio");
		Assert.Equal(1, AudioController.GetGlobalVolume());
		Assert.Equal("audio_on", Game.Find<UIAudioBtn>().GetComponent<Image>().sprite.name);
		Game.Do("click RestoreIAP");
		Assert.Contains("store: restore asked", Game.Log());
		// A second Options click closes the popup: its buttons leave the screen line and the
		// background goes inactive.
		Assert.DoesNotContain("Audio", Game.Do("click Options"));
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void Rate_OpensTheStorePage()
	{
		Game.Start("title_screen");
		Game.Do("wait 0.1");
		Game.Do("click Rate");
		// The button sound must be logged just before the store address opens; the backslash keeps
		// the question mark literal in the pattern.
		Assert.Matches("music: play ButtonPress\\s+open url: market://details\\?id=", Game.Log());
	}

	[Fact]
	public void RemoveAds_StaysOnUnpaidAndGoesOffForGoodOncePaid()
	{
		Game.Start("title_screen");
		Game.Do("wait 0.1");
		// Asking to buy does not pay, so ads stay on; onPurchaseCompleted then plays the store's
		// success callback for the same SKU.
		Game.Do("click RemoveAds");
		Assert.Contains("store: purchase of " + Billing.NO_ADS_SKU + " asked, not paid", Game.Log());
		Assert.True(AdMgr.ShowAds);
		SmartIAP.Instance().onPurchaseCompleted(Billing.NO_ADS_SKU);
		Assert.False(AdMgr.ShowAds);
		Assert.False(AdmobAd.Instance().bannerVisible);
		// The purchase is kept as 1 under the SKU key, so the next title visit reads it: no
		// RemoveAds or BannerAd button and no interstitial.
		Assert.Equal(1, PlayerPrefs.GetInt(Billing.NO_ADS_SKU));
		Host.Load("title_screen");
		string screen = Game.Do("wait 0.1");
		Assert.False(AdMgr.ShowAds);
		Assert.Contains("buttons: Rate Options |", screen);
		Assert.DoesNotContain("interstitial", Game.Log());
	}

	static void OpenCharacterSelect()
	{
		Game.Start("title_screen");
		Host.Load("char_select");
		Game.Do("wait 0.1");
	}

	[Fact]
	public void CharacterSelect_CyclesAndWrapsTheCharactersWithNamePreviewAndButtons()
	{
		OpenCharacterSelect();
		Assert.Contains("music: CharSelect", Game.Log());
		// Left from Croc wraps to Turtle, a locked character showing its price and Buy; Right
		// comes back to Croc with Select.
		string screen = Game.Do("click Left");
		Assert.Contains("buttons: Left Right Buy | texts: \"$0.99\" \"Turtle Shell\"", screen);
		Assert.Equal("Turtle(Clone)", CharacterMgr.Instance.GetComponentInChildren<Character>().name);
		Assert.Contains("Left Right Select | texts: \"Croc Chomper\"", Game.Do("click Right"));
		// A left swipe steps like Right, to Elephant; Select is not shown for it, so clicking it
		// logs an error and the scene stays.
		Assert.Contains("Left Right Buy | texts: \"$0.99\" \"Elephant Trunks\"", Game.Do("swipe left"));
		Assert.StartsWith("[char_select]", Game.Do("click Select"));
		Assert.Contains("error: no active button Select", Game.Log());
		Assert.Contains("\"Croc Chomper\"", Game.Do("swipe right"));
		Assert.Equal("Croc_climb(Clone)", Game.Find<AnimsLoader>().GetComponentInChildren<SpritesAnim>().name);
	}

	[Fact]
	public void BuyCharacter_StaysLockedUnpaidAndUnlocksOncePaid()
	{
		OpenCharacterSelect();
		Game.Do("click Right");
		Assert.Contains("Buy", Game.Do("click Buy"));
		Assert.Contains("store: purchase of character.elephant asked, not paid", Game.Log());
		// Completing the purchase turns Buy into Select within 0.1 seconds and logs the analytics
		// event for the SKU.
		SmartIAP.Instance().onPurchaseCompleted("character.elephant");
		Assert.Contains("buttons: Left Right Select", Game.Do("wait 0.1"));
		Assert.Contains("analytics: PurchasedCharacter sku:character.elephant", Game.Log());
		Billing.Instance.BuyItem(11);
		Assert.Contains("error: make sure sku[11] is well configured", Game.Log());
	}

	[Fact]
	public void StartStage_LoadsTheGameWithTheSelectedCharacter()
	{
		OpenCharacterSelect();
		// Marks Elephant owned directly in PlayerPrefs, so Select shows without a purchase.
		PlayerPrefs.SetInt("character.elephant", 1);
		Game.Do("click Right");
		Assert.StartsWith("[game]", Game.Do("click Select"));
		Assert.Contains("analytics: SelectedCharacter SelectedCharacter:Elephant", Game.Log());
		Assert.Equal("Elephant_climb(Clone)", player.anims[1].name);
	}

	[Fact]
	public void Climb_BuildsTheLevelAndClimbsFasterWithCameraParallaxAndScore()
	{
		Game.Start("game");
		// Game.Start fixes the random seed at 2, so these child counts are expected exactly.
		Assert.Equal(301, Game.Find<BuildingGenerator>().transform.childCount);
		Assert.Equal(16, Game.Find<CloudGenerator>().transform.childCount);
		Assert.Equal(16, Game.Find<SkyGenerator>().transform.childCount);
		// A sky generator with three entries, the last two the same, is copied with Instantiate;
		// the copy must also make 16 children.
		SkyGenerator skies = Host.Prefab(new GameObject("Skies")).AddComponent<SkyGenerator>();
		UnityEngine.Object[] day = Game.Find<SkyGenerator>().skyPrefabs;
		skies.skyPrefabs = new[] { day[0], day[1], day[1] };
		Assert.Equal(16, ((GameObject)UnityEngine.Object.Instantiate(skies.gameObject)).transform.childCount);
		Assert.Equal(100, Game.Find<PickupGenerator>().transform.childCount);
		Game.Do("wait 1");
		float first = player.transform.position.y;
		string screen = Game.Do("wait 1");
		float second = player.transform.position.y;
		// The rise during the second second must beat first minus 2: with first at 5, second must
		// pass 8.
		Assert.True(second - first > first - 2);
		Assert.Contains("player: Climb", screen);
		// The HUD shows the player score 0 padded to four places, then the climb score, which must
		// be above 3.
		Assert.Contains("[0   ] [" + Const.climbScore + " ", screen);
		Assert.True(Const.climbScore > 3);
		Assert.True(Camera.main.transform.position.y > 5);
		Assert.True(Game.Find<ParallaxLayer>().transform.localPosition.y > 0);
	}

	[Fact]
	public void SwitchSides_MirrorsThePlayerUnlessPaused()
	{
		Game.Start("game");
		Game.Do("wait 0.1");
		Game.Do("tap");
		// A tap moves the player to x -0.8, within three decimals, and mirrors it; once paused, a
		// tap leaves it there.
		Assert.Equal(-0.8f, player.transform.position.x, 3);
		Assert.True(player.transform.localScale.x < 0);
		Game.Do("click Pause");
		Game.Do("tap");
		Assert.Equal(-0.8f, player.transform.position.x, 3);
	}

	[Fact]
	public void Obstacles_FallHitThePlayerAndArePushedAsideAndRemoved()
	{
		Play();
		// Waits up to 2 seconds for the first obstacle, which must appear more than 7 units above
		// the player.
		Game.Until(() => Host.All<Obstacle>().Count > 0, 2);
		Assert.True(Game.Find<Obstacle>().transform.position.y > player.transform.position.y + 7);
		Game.Until(() => player.PlayerState == PlayerState.Fall, 30);
		string log = Game.Log();
		Assert.Contains("music: play StartFall", log);
		Assert.Contains("music: play ObstacleHit", log);
		Assert.True(Host.All<SpritesAnim>().Exists(a => a.name == "Explosion(Clone)"));
		// The obstacle with sideways velocity is the one pushed aside; !hit uses Object's bool
		// conversion, which turns false once the object is destroyed.
		Obstacle hit = Host.All<Obstacle>().Find(o => o.GetComponent<Rigidbody2D>().velocity.x != 0);
		Game.Until(() => !hit, 2);
	}

	[Fact]
	public void Pickups_FoodScoresAndTheTrampolineSavesAFall()
	{
		Game.Start("game");
		Game.Do("wait 0.1");
		FoodPickup food = Game.Find<FoodPickup>();
		// Moving the food's parent puts it 1 above and 0.1 right of the player, within reach
		// during half a second of climbing.
		food.transform.parent.position = player.transform.position + new Vector3(0.1f, 1, 0);
		Assert.Contains("[" + food.scoreValue + "   ] [", Game.Do("wait 0.5"));
		Assert.Equal(food.scoreValue, Const.playerScore);
		Pickup jumper = Host.All<Pickup>().Find(p => p.spawnJumper);
		// The jumper pickup is placed the same way; taking it must leave exactly one Trampoline,
		// which then turns a forced fall back into a climb within 3 seconds.
		jumper.transform.position = player.transform.position + new Vector3(0.1f, 1, 0);
		Game.Do("wait 1");
		Assert.Single(Host.All<Trampoline>());
		player.SetState(PlayerState.Fall);
		Game.Until(() => player.PlayerState == PlayerState.Climb, 3);
		Assert.Contains("music: play TrampolineSave", Game.Log());
	}

	[Fact]
	public void GameOver_AfterALowLandingShakesSavesAndReports()
	{
		Play();
		Game.Do("wait 0.5");
		// A fall forced half a second in, while still low, must end the run within 3 seconds; a
		// nonzero camera x shows the shake.
		player.SetState(PlayerState.Fall);
		Game.Until(() => player.PlayerState == PlayerState.GameOver, 3);
		Assert.NotEqual(0, Camera.main.transform.position.x);
		string screen = Game.Do("wait 0.1");
		Assert.Contains("buttons: CharacterSelect MainScreen |", screen);
		Assert.True(Game.Find<GameOverHandler>().GetComponent<Animator>().GetBool("isGameover"));
		Assert.Equal(Const.climbHighScore, PlayerPrefs.GetInt("ClimbHighScore"));
		string log = Game.Log();
		Assert.Contains("music: GameOverTheme", log);
		Assert.Contains("music: play GameOverJingle", log);
		Assert.Contains("analytics: GameOver NumPickupsObtained:0 FoodHighScore:", log);
		GameCenter.ViewLeaderboards();
		GameCenter.ViewAchievements();
		log = Game.Log();
		Assert.Contains(GameCenter.LB_HighScore + "=", log);
		// Achievement progress is logged with a percent sign, so a climb score of 12 must show as
		// "=12%".
		Assert.Contains(GameCenter.ACH_Score100 + "=" + Const.climbScore + "%", log);
	}

	[Fact]
	public void Pause_StopsTimeAndMusicAndResumes()
	{
		Game.Start("game");
		Game.Do("wait 0.5");
		Assert.Contains("\"PAUSED\"", Game.Do("click Pause"));
		float y = player.transform.position.y;
		Game.Do("wait 1");
		// With time stopped, a second of frames leaves the player's height unchanged; the second
		// Pause click brings timeScale back to 1.
		Assert.Equal(y, player.transform.position.y);
		Assert.Contains("music: paused", Game.Log());
		Assert.DoesNotContain("PAUSED", Game.Do("click Pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("music: resumed", Game.Log());
	}

	[Fact]
	public void Restart_ReloadsWithScoresResetAndAnInterstitialEveryThirdTime()
	{
		Play();
		// Reset so this test counts its own restarts: the first two show no interstitial and the
		// third does.
		HudListener.retryCount = 0;
		Game.Do("wait 0.5");
		Game.Do("click Restart");
		Game.Do("click Restart");
		Assert.DoesNotContain("shows an interstitial", Game.Log());
		// Set just before the third restart, to check that the reload clears the score and brings
		// a new Player.
		Const.playerScore = 5;
		Player before = player;
		Game.Do("click Restart");
		Assert.Contains("ad: chartboost shows an interstitial", Game.Log());
		Assert.NotSame(before, player);
		Assert.Equal(0, Const.playerScore);
	}

	[Fact]
	public void LeaveTheGame_LoadsCharacterSelectOrTitleWithCountsCleared()
	{
		Game.Start("game");
		// Counts set before leaving through the pause menu; both exits must clear them, with
		// climbScore, and put timeScale back to 1 after the pause.
		Const.playerScore = 3;
		Const.NumPickupsObtained = 2;
		Game.Do("click Pause");
		Assert.StartsWith("[char_select]", Game.Do("click CharacterSelect"));
		Assert.Equal(0, Const.playerScore + Const.NumPickupsObtained + Const.climbScore);
		Assert.Equal(1, Time.timeScale);
		Host.Load("game");
		Game.Do("click Pause");
		Assert.StartsWith("[title_screen]", Game.Do("click MainScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Ads_LoadOnEveryScenePromoUntilShownAndEveryThirdTitleShowsOne()
	{
		Game.Start("title_screen");
		// Reset so the title visits in this test count from zero: the second visit shows no
		// interstitial, the third does.
		UIMainMenuButtons.mainMenuCount = 0;
		Assert.Contains("BannerAd", Game.Do("wait 0.1"));
		string log = Game.Log();
		Assert.Contains("ad: chartboost loads the cross-promo", log);
		Assert.Contains("ad: chartboost loads an interstitial", log);
		Assert.Contains("ad: admob shows a SmartBanner banner at center_bottom", log);
		GameObject promoCollider = Game.Find<CrossPromoAdCollider>().colliderGO;
		Assert.False(promoCollider.activeSelf);
		// While the cross-promo shows, its collider turns on within 0.1 seconds and Options no
		// longer opens the settings buttons.
		AdMgr.ShowingCrossPromo = true;
		Game.Do("wait 0.1");
		Assert.True(promoCollider.activeSelf);
		Assert.DoesNotContain("RestoreIAP", Game.Do("click Options"));
		AdMgr.ShowingCrossPromo = false;
		Host.Load("title_screen");
		Game.Do("wait 0.1");
		log = Game.Log();
		Assert.DoesNotContain("cross-promo", log);
		Assert.DoesNotContain("shows an interstitial", log);
		Host.Load("title_screen");
		Game.Do("wait 0.1");
		Assert.Contains("shows an interstitial", Game.Log());
	}

	[Fact]
	public void RewardedVideo_PlaysOnVungleFirstThenUnityAdsAndRewards()
	{
		Game.Start("title_screen");
		// The video is reported cached before and after the first show; the first request goes to
		// vungle and the second to unity ads, each logging that its type is not implemented.
		Assert.True(AdMgr.IsVideoCached());
		AdMgr.ShowVideoAd((IncentivizedAdType)7);
		Assert.True(AdMgr.IsVideoCached());
		AdMgr.ShowVideoAd((IncentivizedAdType)8);
		string log = Game.Log();
		Assert.Matches("vungle plays a video\\s+error: need to implement 7\\s+ad: unity ads plays a video\\s+error: need to implement 8", log);
	}

	[Fact]
	public void GameServices_SignInAndShowTheViews()
	{
		Game.Start("title_screen");
		Game.Do("wait 0.1");
		Assert.True(GameCenter.IsUserLoggedIn());
		UIMainMenuButtons.Instance.OnLB();
		UIMainMenuButtons.Instance.OnACH();
		Assert.Matches("leaderboards:.*\\s+achievements:", Game.Log());
	}

	[Fact]
	public void ScreenEffects_AnimateTheTitleGameAndCharacterSelect()
	{
		Game.Start("title_screen");
		// The light is set to 0.5 before any frame runs, and actualIntensity must read that value
		// after 3.1 seconds.
		Game.Find<Light>().intensity = 0.5f;
		Game.Do("wait 3.1");
		Assert.True(Game.Find<RawImage>().uvRect.y > 0);
		Assert.NotEqual(0, Game.Find<StarsAnimation>().transform.position.x);
		Assert.Equal(0.5f, LightAnimation.actualIntensity);
		Host.Load("game");
		Translator cloud = Game.Find<Translator>();
		float x = cloud.transform.position.x;
		// After 1.1 seconds in the game the screen line must hold a two-digit label starting with
		// 5, such as 58.
		Assert.Matches("labels: 5\\d ", Game.Do("wait 1.1"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.True(cloud.transform.position.x > x);
		Assert.NotNull(player.anims[1].GetComponent<SpriteRenderer>().sprite);
		Host.Load("char_select");
		Game.Do("wait 0.1");
		Assert.Equal("UI_CharacterSelect", Game.Find<Canvas>().sortingLayerName);
	}
}

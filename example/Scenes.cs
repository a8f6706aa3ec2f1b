// The engine's part: builds the game's four scenes and its Resources in code, as the editor's scene
// files would, with every serialized field the scripts use set and every button wired. The art is
// blank placeholder sprites.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	static readonly string[] characters = Enum.GetNames(typeof(Enums.CharacterType));
	static readonly string[] nicknames = { "Chomper", "Trunks", "Tallneck", "Waddle", "Bandit", "Horns", "Fins", "Hiss", "Stripes", "Shell" };
	/// <summary>The digit sprites "0" to "9" and, 11th, the blank.</summary>
	static readonly Sprite[] numbers = Sprites("", 10, " ");
	/// <summary>The buttons whose click sound is the toggle's.</summary>
	static readonly string[] toggles = { "Options", "Audio", "Left", "Right", "Pause" };
	/// <summary>The AudioHandler of the scene being built, which the buttons' clicks sound through.</summary>
	static AudioHandler audioHandler;

	public static void Register()
	{
		foreach (string character in characters)
			foreach (string anim in new[] { "_climb", "_fall" })
				Host.Resource("Anims/" + character.ToLower() + anim, Host.Prefab(Anim(character + anim).gameObject));
		Host.Scene("splash", Splash);
		Host.Scene("title_screen", Title);
		Host.Scene("char_select", CharacterSelect);
		Host.Scene("game", Game);
	}

	static void Splash()
	{
		Make<SceneTransition>("SceneTransition").transitionWaitTime = 2;
	}

	static void Title()
	{
		Make<AdMgr>("AdMgr");
		Billing billing = Make<Billing>("Billing");
		billing.skus = new string[characters.Length + 1];
		billing.skus[0] = Billing.NO_ADS_SKU;
		for (int i = 0; i < characters.Length; i++) billing.skus[i + 1] = "character." + characters[i].ToLower();
		Make<GameCenter>("GameCenter");
		Make<AudioController>("AudioController");
		audioHandler = Make<AudioHandler>("AudioHandler");
		Make<ValueInit>("ValueInit");

		UIMgr ui = Make<UIMgr>("UIMgr");
		ui.titleGO = Make("Title", ui.gameObject);
		ScoreSet highScore = Make<ScoreSet>("FoodHighScore", ui.titleGO);
		highScore.digits = Digits(highScore.gameObject);
		highScore.numbers = numbers;
		Make<Text>("Version", ui.titleGO).gameObject.AddComponent<VersionHUDCheats>();
		UIMainMenuButtons menu = Make<UIMainMenuButtons>("MainMenu", ui.titleGO);
		Button("LB", menu, menu.OnLB);
		Button("ACH", menu, menu.OnACH);
		Button("Rate", menu, menu.OnRate);
		Button("RemoveAds", menu, menu.OnRemoveAds);
		ui.titleGO.SetActive(false);
		ui.charSelectGO = Make("CharacterSelect", ui.gameObject);
		ui.charSelectGO.AddComponent<SceneTransition>().transitionWaitTime = 1;
		ui.charSelectGO.SetActive(false);

		UISettingsButtons settings = Make<UISettingsButtons>("Settings");
		settings.bg = Make<Image>("Popup", settings.gameObject);
		settings.bg.rectTransform.sizeDelta = new Vector2(160, 300);
		Button("Options", settings, settings.OnOptionsToggle);
		Button("RestoreIAP", settings, settings.OnRestoreIAP);
		GameObject audio = Button("Audio", settings, settings.OnAudioToggle).gameObject;
		audio.AddComponent<Image>();
		UIAudioBtn audioButton = audio.AddComponent<UIAudioBtn>();
		audioButton.audioOn = new Sprite { name = "audio_on" };
		audioButton.audioOff = new Sprite { name = "audio_off" };

		BannerAdCollider banner = Make<BannerAdCollider>("BannerAdCollider");
		banner.bannerAdBtn = Make<Button>("BannerAd", banner.gameObject).gameObject;
		CrossPromoAdCollider crossPromo = Make<CrossPromoAdCollider>("CrossPromoAdCollider");
		crossPromo.colliderGO = Make("CrossPromoCollider", crossPromo.gameObject);
		Make<RawImage>("Background").gameObject.AddComponent<RawImageOffset>();
		StarsAnimation stars = Make<StarsAnimation>("Stars");
		stars.starsOutPos = new Vector3(0, 10, 0);
		stars.starsInPos = new Vector3(0, 3, 0);
		LightAnimation light = Make<LightAnimation>("Light");
		Host.Set(light, "myLight", light.gameObject.AddComponent<Light>());
	}

	static void CharacterSelect()
	{
		audioHandler = Make<AudioHandler>("AudioHandler");
		Make<TouchInput>("TouchInput").minSwipeDistX = 100;
		MenuCalls menu = Make<MenuCalls>("MenuCalls");
		Button("Left", menu, menu.LeftToggle);
		Button("Right", menu, menu.RightToggle);
		UICharacterSelect select = Make<UICharacterSelect>("UICharacterSelect");
		select.selectBtn = Button("Select", menu, menu.LoadStage).gameObject;
		UIBuyButton buy = Make<UIBuyButton>("Buy", menu.gameObject);
		Listen(buy.gameObject.AddComponent<Button>(), buy.OnBuyCharacter);
		Make<Text>("Price", buy.gameObject);
		select.buyBtn = buy.gameObject;
		CharacterToText names = Make<CharacterToText>("Name");
		names.gameObject.AddComponent<Text>();
		names.characterFirstName = characters;
		names.characterSecondName = nicknames;

		CharacterMgr characterMgr = Make<CharacterMgr>("CharacterMgr");
		characterMgr.prefabs = new GameObject[characters.Length];
		for (int i = 0; i < characters.Length; i++)
		{
			Character character = Make<Character>(characters[i]);
			character.animPrefabs = new[] { Resource(characters[i], "_climb"), Resource(characters[i], "_fall") };
			characterMgr.prefabs[i] = Host.Prefab(character.gameObject);
		}
		Make<AnimsLoader>("Preview");
		Make<Canvas>("Canvas").gameObject.AddComponent<SortingForce>();
	}

	static void Game()
	{
		audioHandler = Make<AudioHandler>("AudioHandler");
		Camera camera = Make<Camera>("Main Camera", null, 0, 5);
		camera.tag = "MainCamera";
		camera.gameObject.AddComponent<ParallaxCamera>().axis = ParallaxAxis.y;
		camera.gameObject.AddComponent<CameraShake>();
		FollowTarget follow = camera.gameObject.AddComponent<FollowTarget>();
		Box(Make("Bounds", camera.gameObject, 0, -7), 10, 1, true).tag = "Bounds";
		Box(Make("Bounds", camera.gameObject, -3, 0), 1, 30, true).tag = "Bounds";
		Box(Make("Bounds", camera.gameObject, 3, 0), 1, 30, true).tag = "Bounds";
		ParallaxBackground background = Make<ParallaxBackground>("ParallaxBackground");
		Make<ParallaxLayer>("Far", background.gameObject).parallaxFactor = 0.2f;
		Make<ParallaxLayer>("Near", background.gameObject).parallaxFactor = 0.5f;

		Player player = Make<Player>("Player");
		player.tag = "Player";
		player.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		Box(player.gameObject, 0.5f, 0.8f, false);
		GameObject climb = Resource(characters[0], "_climb"), fall = Resource(characters[0], "_fall");
		player.animPrefabs = new[] { climb, climb, fall, fall };
		GameObject fx = Fx("Fx");
		player.explosionPrefab = Fx("Explosion");
		player.particlePrefabs = new[] { Fx("Star"), Fx("Bird") };
		follow.target = player.transform;
		Box(Make("Ground", null, 0, 0.5f), 10, 1, false);

		BuildingGenerator building = Make<BuildingGenerator>("BuildingGenerator");
		building.numPieces = 300;
		building.basePrefab = Host.Prefab(Sprite("Base"));
		building.tilesPrefabs = new[] { Floor("Floor"), Floor("Windows") };
		CloudGenerator clouds = Make<CloudGenerator>("CloudGenerator");
		Translator cloud = Sprite("Cloud").AddComponent<Translator>();
		cloud.translateActive = true;
		cloud.translateSpeedX = 0.05f;
		clouds.cloudPrefabs = new[] { Host.Prefab(cloud.gameObject) };
		Make<SkyGenerator>("SkyGenerator").skyPrefabs = new[] { Host.Prefab(Sprite("Day")), Host.Prefab(Sprite("Night")) };
		Make<PickupGenerator>("PickupGenerator").pickupPrefabs = new[] { Pickup("Apple", 1, fx), Pickup("Cake", 5, fx), Pickup("TrampolinePickup", 0, fx) };
		Obstacle obstacle = Make<Obstacle>("Obstacle");
		obstacle.gameObject.AddComponent<Rigidbody2D>();
		Box(obstacle.gameObject, 0.5f, 0.5f, false);
		TrailRenderer trail = Make<TrailRenderer>("Trail", obstacle.gameObject);
		trail.startWidth = 0.3f;
		trail.gameObject.AddComponent<TrailAdjust>();
		Make<ObstacleSpawner>("ObstacleSpawner").obstaclePrefabs = new[] { Host.Prefab(obstacle.gameObject) };

		HUD hud = Make<HUD>("HUD");
		HudListener listener = hud.gameObject.AddComponent<HudListener>();
		hud.restartBtnGO = Button("Restart", hud, listener.OnRestart).gameObject;
		hud.pauseBtnGO = Button("Pause", hud, listener.OnPause).gameObject;
		Button("CharacterSelect", hud, listener.OnCharacterSelect);
		Button("MainScreen", hud, listener.OnMainScreen);
		Text overlay = Make<Text>("PauseOverlay", hud.gameObject);
		overlay.text = "PAUSED";
		hud.pauseOverlayGO = overlay.gameObject;
		hud.pauseOverlayGO.SetActive(false);
		Make<GameOverHandler>("GameOverWindow").gameObject.AddComponent<Animator>();
		ScoreSet foodScore = Make<ScoreSet>("FoodScore");
		foodScore.digits = Digits(foodScore.gameObject);
		foodScore.numbers = numbers;
		ClimbScoreSet climbScore = Make<ClimbScoreSet>("ClimbScore");
		climbScore.digits = Digits(climbScore.gameObject);
		climbScore.numbers = numbers;
		Make<FPS>("FPS").textStyle = new GUIStyle();
		Make<FpsCap>("FpsCap").targetFps = 60;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	static Button Button(string name, Component parent, UnityAction onClick)
	{
		return Listen(Make<Button>(name, parent.gameObject), onClick);
	}

	/// <summary>Wires a button to its scene's click sound, then to its handler.</summary>
	static Button Listen(Button button, UnityAction onClick)
	{
		button.onClick.AddListener(Array.IndexOf(toggles, button.name) >= 0 ? (UnityAction)audioHandler.ButtonToggle : audioHandler.ButtonPress);
		button.onClick.AddListener(onClick);
		return button;
	}

	static Sprite[] Sprites(string prefix, int count, string last = null)
	{
		Sprite[] sprites = new Sprite[last == null ? count : count + 1];
		for (int i = 0; i < sprites.Length; i++) sprites[i] = new Sprite { name = i < count ? prefix + i : last };
		return sprites;
	}

	static GameObject Sprite(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		return go;
	}

	static SpritesAnim Anim(string name, GameObject parent = null)
	{
		SpritesAnim anim = Sprite(name, parent).AddComponent<SpritesAnim>();
		anim.sprites = Sprites(name, 4);
		return anim;
	}

	/// <summary>A one-shot effect prefab that removes itself when played.</summary>
	static GameObject Fx(string name)
	{
		SpritesAnim anim = Anim(name);
		anim.loop = false;
		anim.destroyOnEnd = true;
		anim.randomFPS = true;
		return Host.Prefab(anim.gameObject);
	}

	static GameObject Resource(string character, string anim)
	{
		return (GameObject)Resources.Load(Const.ANIM_PATH + character.ToLower() + anim, typeof(GameObject));
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A row of four digit images under parent.</summary>
	static GameObject[] Digits(GameObject parent)
	{
		GameObject[] digits = new GameObject[4];
		for (int i = 0; i < digits.Length; i++) digits[i] = Make<Image>("Digit" + i, parent).gameObject;
		return digits;
	}

	static GameObject Floor(string name)
	{
		GameObject tile = Sprite(name);
		Box(tile, 20, 1, true);
		tile.AddComponent<TileFloor>();
		return Host.Prefab(tile);
	}

	static GameObject Pickup(string name, int scoreValue, GameObject fx)
	{
		Pickup pickup = Make<Pickup>(name);
		pickup.item = Sprite("Item", pickup.gameObject);
		pickup.item.tag = "Pickup";
		Box(pickup.item, 2, 2, true);
		pickup.handAnim = Anim("Plus", pickup.gameObject);
		pickup.handAnim.startPaused = true;
		pickup.handAnim.loop = false;
		pickup.pickupFxPrefab = pickup.spawnTrampolineFx = fx;
		pickup.spawnJumper = scoreValue == 0;
		if (pickup.spawnJumper)
		{
			Trampoline trampoline = Make<Trampoline>("Trampoline", pickup.gameObject);
			trampoline.tag = "Trampoline";
			Box(trampoline.gameObject, 4, 1, true);
			trampoline.handAnim = pickup.handAnim;
			trampoline.destroyFx = fx;
		}
		else
		{
			pickup.item.AddComponent<FoodPickup>().scoreValue = scoreValue;
		}
		return Host.Prefab(pickup.gameObject);
	}
}

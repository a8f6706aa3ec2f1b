/*
 * Drives the player through PlayerState values, mainly Climb, Fall and GameOver. Awake builds one
 * child animation object per animPrefabs entry, indexed by the state's integer value, then Reset
 * enters Climb. SetState shows only the current state's child and applies that state's mass, audio
 * and effects. Each physics step sets velocity from timers that ramp speed up over time. A
 * collision while climbing starts a fall, a downward trampoline touch restores climbing at the
 * current height, a near-stop while falling below height 5 ends the game, and a tap mirrors the
 * player to the other side.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class Player : MonoBehaviour
{
	/// <summary>
	/// Assigned in every Awake without a check, so the most recently woken Player is the one that
	/// obstacles, the spawner and triggers read.
	/// </summary>
	public static Player Instance;
	public UnityEngine.Object[] animPrefabs;
	public GameObject explosionPrefab;
	public GameObject[] particlePrefabs;
	
	private GameObject[] animGOs;
	/// <summary>
	/// Parallel to animGOs. Both are indexed by (int)PlayerState, so the enum order has to match
	/// the animPrefabs slots.
	/// </summary>
	public SpritesAnim[] anims;
		
	private PlayerState playerState;
	
	public float startHeight = 2f;
	public float widthOffset = 0.8f;
	
	private Vector3 origScale;
	private Quaternion origRot;
	
	/// <summary>
	/// Per-second values that UpdateVel multiplies by deltaTime. With a 0.02 s physics step, 150
	/// gives a velocity of 3 and 350 gives 7.
	/// </summary>
	public Vector2 climbSpeedRange = new Vector2(150f, 350f);
	/// <summary>
	/// Lerped from -300 toward -1000. With a 0.02 s step that is -6 to -20, and -20 equals
	/// -maxFallSpeed.
	/// </summary>
	public Vector2 fallSpeedRange = new Vector2(-300f, -1000f);
	
	public float climbMaxSpeedTime = 30f; // player can accelerate over 30s
	public float fallMaxSpeedTime = 20f; // player can accelerate over 20s
	
	private Rigidbody2D rBody;
	public float maxFallSpeed = 20f;
	
	/// <summary>
	/// These are only scaled down on state changes, so ramp progress carries across repeated falls
	/// and climbs. Only a full Reset zeroes them.
	/// </summary>
	private float fallTimer;
	private float climbTimer;
	Vector3 lastPosition;
	private float nextFpsTime = 0f;
	
	// dizzy effect
	public static int numDizzyMult = 2; // multiply the number of particle effects by this much
	public static float dizzyFxDist = 0.8f; // spawn effect from origin at this distance
	public static float dizzyFxDuration = 0.9f;
	private GameObject[] dizzyFxGO;
	private Vector3[] dizzyFxTargetPos;
	private float[] dizzyFxTimer;
	
	public PlayerState PlayerState {
		get {
			return playerState;
		}
	}
	
	void Awake() {
		Instance = this;
		
		dizzyFxGO = new GameObject[particlePrefabs.Length * numDizzyMult];
		dizzyFxTargetPos = new Vector3[particlePrefabs.Length * numDizzyMult];
		dizzyFxTimer = new float[particlePrefabs.Length * numDizzyMult];
				
		rBody = GetComponent<Rigidbody2D>();
		// when started from the editor, keep the prefabs assigned in the scene
		if (!Const.editorStart) {
			SetCharacter();
		}
		
		CreatePlayer();
	}
	
	private void SetCharacter() {
		// Idle reuses the climb animation and GameOver the fall animation, both loaded for the
		// selected character through Const.GetResourcePath.
		animPrefabs[(int)PlayerState.Idle] = Resources.Load(Const.GetResourcePath(Enums.AnimType.Climb), typeof(GameObject));
		animPrefabs[(int)PlayerState.Climb] = Resources.Load(Const.GetResourcePath(Enums.AnimType.Climb), typeof(GameObject));
		animPrefabs[(int)PlayerState.Fall] = Resources.Load(Const.GetResourcePath(Enums.AnimType.Fall), typeof(GameObject));
		animPrefabs[(int)PlayerState.GameOver] = Resources.Load(Const.GetResourcePath(Enums.AnimType.Fall), typeof(GameObject));
	}
	
	void CreatePlayer() {
		origScale = transform.localScale;
		origRot = transform.rotation;
		
		animGOs = new GameObject[animPrefabs.Length];
		anims = new SpritesAnim[animPrefabs.Length];
		
		for (int i = 0; i < animGOs.Length; i++) {
			animGOs[i] = Instantiate(animPrefabs[i]) as GameObject;
			animGOs[i].transform.parent = transform;
			animGOs[i].transform.localScale = Vector3.one;
			animGOs[i].transform.rotation = Quaternion.Euler(0, 0, 0);
			
			anims[i] = animGOs[i].GetComponent<SpritesAnim>();
		}
		
		Reset();
	}
	
	/// <summary>
	/// A full reset restarts the timers, scale and position. A partial one, used by trampoline
	/// saves, keeps the height and snaps X to the side given by the sign of the X scale.
	/// </summary>
	void Reset(bool completeReset = true) {
		rBody.velocity = Vector3.zero;
		rBody.angularVelocity = 0;
		transform.rotation = origRot;
		
		if (completeReset) {
			fallTimer = 0;
			climbTimer = 0;
			
			transform.localScale = origScale;
			transform.position = new Vector3(widthOffset, startHeight, 0);			
		} else {
			bool isRight = transform.localScale.x > 0f;
			transform.position = new Vector3(isRight ? widthOffset : -widthOffset, transform.position.y, 0);			
		}
			
		SetState(PlayerState.Climb);
	}

	public void SetState(PlayerState state) {	
		if (playerState == state) {
			return;
		}
		
		playerState = state;
		switch (state) {
		case PlayerState.Climb:
			rBody.mass = 1f;
			if (AudioController.Instance) {
				AudioController.PlayMusic("GameTheme");
			}
			transform.rotation = origRot;
			// Example: entering Climb with 10 s on the climb timer resumes the ramp at 8 s.
			climbTimer *= 0.8f;
			break;
		case PlayerState.Fall:
			rBody.mass = 2f;
			ShowDizzyFx();
			ShowExplosionFx();
			if (AudioController.Instance) {
				AudioController.Play("StartFall");
				AudioController.PlayMusic("StateFall");
			}
			// The fall ramp keeps half its earlier progress: 8 s becomes 4 s.
			fallTimer *= 0.5f;
			break;
		case PlayerState.GameOver:
			ShowExplosionFx();
			
			if (AudioController.Instance) {
				AudioController.PlayMusic("GameOverTheme", 1f, 3f, 0f);
			}
			
			// UpdateVel runs UpdateHighScores just before setting this state, so the best scores
			// sent here already include this run.
			Analytics.Log(AnalyticEvents.GameOver, 
				"NumPickupsObtained:" + Const.NumPickupsObtained.ToString(),
				"FoodHighScore:" + Const.foodHighScore.ToString(),
				"ClimbHighScore:" + Const.climbHighScore.ToString());
			
			// report plays to pgs
			GameCenter.SubmitScore(GameCenter.LB_HighScore, Const.climbHighScore);
			// check achievements
            GameCenter.SubmitAchievementProgress(GameCenter.ACH_Score100, Const.climbHighScore, 100);
            GameCenter.SubmitAchievementProgress(GameCenter.ACH_Score500, Const.climbHighScore, 500);
            GameCenter.SubmitAchievementProgress(GameCenter.ACH_Score1000, Const.climbHighScore, 1000);
            GameCenter.SubmitAchievementProgress(GameCenter.ACH_Score2500, Const.climbHighScore, 2500);
            GameCenter.SubmitAchievementProgress(GameCenter.ACH_Score5000, Const.climbHighScore, 5000);
			
			break;
		}
		
		HideAll();
		animGOs[(int)playerState].SetActive(true);
		
	}
	
	private void ShowExplosionFx() {		
		Instantiate(explosionPrefab, transform.position, Quaternion.identity);
	}
	
	private void ShowDizzyFx() {
		int numDifferentPrefabsUsed = particlePrefabs.Length;
		for (int i = 0; i < numDifferentPrefabsUsed * numDizzyMult; i++) {
		    dizzyFxGO[i] = Instantiate(particlePrefabs[i % numDifferentPrefabsUsed]) as GameObject;
		    dizzyFxGO[i].transform.parent = transform;
            Vector3 startPos = Vector3.zero;
		    dizzyFxGO[i].transform.localPosition = startPos;
		    dizzyFxGO[i].transform.localScale = Vector3.one;

		    // Example: 3 prefabs times 2 gives 6 particles at 0, 60, 120, 180, 240 and 300
		    // degrees, each aimed 0.8 units out. Sine gives X and cosine gives Y, so 0 degrees
		    // points straight up.
		    float angle = 360f * i / (numDifferentPrefabsUsed * numDizzyMult);
		    Vector3 pos = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad), Mathf.Cos(angle * Mathf.Deg2Rad), 0);
		    dizzyFxTargetPos[i] = startPos + pos * dizzyFxDist;
		    dizzyFxTimer[i] = 0f;
		}
	}

	private void UpdateDizzyFx() {
		int numDifferentPrefabsUsed = particlePrefabs.Length;
		for (int i = 0; i < numDifferentPrefabsUsed * numDizzyMult; i++) {
            if (dizzyFxGO[i]) {
                dizzyFxTimer[i] += Time.deltaTime;
                float delta = dizzyFxTimer[i] / dizzyFxDuration;
                delta = Mathf.Clamp01(delta);
                // Lerping from the current position with a growing factor eases each particle
                // outward until it sits on its target once the timer passes dizzyFxDuration.
                dizzyFxGO[i].transform.localPosition = Vector3.Lerp(dizzyFxGO[i].transform.localPosition, dizzyFxTargetPos[i], delta);
            }
         }
	}
	
	private void HideAll() {
		for (int i = 0; i < animGOs.Length; i++) {
			animGOs[i].SetActive(false);
		}
	}
	
	void Update() {
		// Taps are ignored while a UI element is selected, so pressing a button does not also
		// switch sides.
		if (EventSystem.current && EventSystem.current.currentSelectedGameObject != null) {
			return;
		}
		
		if (Time.timeScale == 0) {
			return;
		}

		if (Input.GetButtonDown("Fire1")) {
		    if (playerState == PlayerState.Climb || playerState == PlayerState.Fall) {
				SwitchSides();
			}
		}
		
		UpdateDizzyFx();
	}
	
	private void SwitchSides() {
		// mirror facing
		Vector3 newScale = transform.localScale;
		newScale.x *= -1f;
		transform.localScale = newScale;
		
		Vector3 newPos = transform.localPosition;
		// Subtracting twice X negates it: 0.8 becomes -0.8.
		newPos.x += -newPos.x * 2f;		
		transform.localPosition = newPos;		
	}
	
	void FixedUpdate() {
		UpdateVel();		
		lastPosition = transform.position;
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		
		// go fall when bumping into something
		if (playerState == PlayerState.Climb) {
			SetState(PlayerState.Fall);
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		
		// only save on the way down
		float minSaveVel = -1f;
		if (col.tag == "Trampoline") {
			// Reset(false) resumes climbing at the current height and OnJump destroys the
			// trampoline, so each trampoline saves the player once.
			if (Player.Instance.rBody.velocity.y < minSaveVel) {
				AudioController.Play("TrampolineSave");
				Player.Instance.Reset(false);

				// trigger trampoline's jump anim
				Trampoline tramp = col.gameObject.GetComponent<Trampoline>();
				tramp.OnJump();
				}
		}
		
		if (col.tag == "Pickup") {
			Const.NumPickupsObtained++;
			
			Pickup pickup = col.gameObject.GetComponentInParent<Pickup>();
			pickup.OnPickup();
		}
	}
	
	public float GetPlayerSpeedFactor() {
		float delta = 1f;
		switch (playerState) {
		case PlayerState.Climb:
			delta = climbTimer / climbMaxSpeedTime;
			break;
		case PlayerState.Fall:
			delta = fallTimer / fallMaxSpeedTime;
			break;
		}
		
		return Mathf.Clamp01(delta);
	}
	
	void UpdateVel() {
		switch (playerState) {
		case PlayerState.Climb:
			climbTimer += Time.deltaTime;
			// Mathf.Lerp clamps its factor, so after climbMaxSpeedTime the speed stays at the top
			// of the range.
			float climbSpeed = Mathf.Lerp(climbSpeedRange.x, climbSpeedRange.y, climbTimer / climbMaxSpeedTime);
			rBody.velocity = new Vector3(0, climbSpeed * Time.deltaTime, 0);
			break;
		case PlayerState.Fall:
			fallTimer += Time.deltaTime;
			float fallSpeed = Mathf.Lerp(fallSpeedRange.x, fallSpeedRange.y, fallTimer / fallMaxSpeedTime);
			rBody.velocity = new Vector3(0, fallSpeed * Time.deltaTime, 0);	
			rBody.isKinematic = false;
			if (Mathf.Abs(rBody.velocity.x) > 0) {
				Vector2 vel = rBody.velocity;
				vel.x = 0;
				rBody.velocity = vel;
			}
		
			// if hits something and doesnt fall more then z second means you are on a platform
			Vector3 posDiff = (lastPosition - transform.position) / Time.deltaTime;
			// Example: after more than 1 s of falling, moving less than 0.02 units in a 0.02 s
			// step counts as resting. Only below height 5 does that end the game.
			if (fallTimer > 1f && posDiff.y < 1f) {
				// if height is < 5 then game over
				if (transform.position.y < 5f) {

					Camera.main.gameObject.SendMessage("DoShake");
					
					Const.UpdateHighScores();
					
					SetState(PlayerState.GameOver);
				}
			}
			break;
		case PlayerState.GameOver:
			float maxHoriSpeed = 0.05f;
			// slow down horizontal speed;
			Vector2 currentVel = rBody.velocity;
			if (currentVel.x > maxHoriSpeed) {
				currentVel.x = maxHoriSpeed;
			} else if (currentVel.x < -maxHoriSpeed) {
				currentVel.x = -maxHoriSpeed;
			}
			rBody.velocity = currentVel;
			
			nextFpsTime -= Time.deltaTime;
			if (nextFpsTime <= 0) {
				// Every 0.5 s the fall animation rate is re-rolled between 1 and 59 fps, because
				// integer Random.Range excludes 60.
				nextFpsTime = 0.5f;
				anims[(int)playerState].animFPS = UnityEngine.Random.Range(1,60);
			}
			break;
		}
		
		// cap fall speed
		if (rBody.velocity.y < -maxFallSpeed) {
			Vector2 vel = rBody.velocity;
			vel.y = -maxFallSpeed;
			rBody.velocity = vel;
			
			print("cap fall speed: " + rBody.velocity.y);
		}

	}
}

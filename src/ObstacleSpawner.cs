/*
 * Counts a timer down each frame and spawns a random obstacle above the player when it runs out,
 * but only while the player is climbing or the game is over. In any other state the timer stays at
 * or below zero, so a spawn follows as soon as climbing resumes.
 */
using System;
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
	private float nextSpawnTime;
	public UnityEngine.Object[] obstaclePrefabs;
	public float widthOffset = 0.8f;
	public Vector2 nextSpawnTimeRange = new Vector2(0.5f, 1.6f);
	
	public float spawnHeight = 8f;
		
	void Awake() {
		nextSpawnTime = nextSpawnTimeRange.x;
	}

	
	void Update() {
		nextSpawnTime -= Time.deltaTime;
		if (nextSpawnTime <= 0) {
			if (Player.Instance.PlayerState == PlayerState.Climb || 
				Player.Instance.PlayerState == PlayerState.GameOver) {
				
				if (Player.Instance.PlayerState == PlayerState.GameOver) {
					nextSpawnTime = nextSpawnTimeRange.y;
				} else {
					nextSpawnTime = UnityEngine.Random.Range(nextSpawnTimeRange.x, nextSpawnTimeRange.y);
				}
				
				SpawnObstacle();
			}			
		}
	}
	
	public void SpawnObstacle() {
		
		UnityEngine.Object prefab = obstaclePrefabs[UnityEngine.Random.Range(0, obstaclePrefabs.Length)];
		Vector3 pos = Vector3.zero;
		// Coin flip: integer Random.Range(0, 2) returns 0 or 1.
		pos.x = UnityEngine.Random.Range(0, 2) > 0 ? widthOffset : -widthOffset;
		pos.y += Player.Instance.transform.position.y + spawnHeight;
		
		Instantiate(prefab, pos, Quaternion.identity);
	}
}

/*
 * Moves the star field around starsInPos toward a random offset in the xy plane, and picks a new
 * target every three seconds.
 */
using UnityEngine;

public class StarsAnimation : MonoBehaviour
{
	public Vector3 starsOutPos;
	public Vector3 starsInPos;

	private float timer;

	// used for flying stars
	public float shootingStarSpread = 5;
	private float shootingStarWaitTime = 3;
	private Vector3 shootingStarPos = Vector3.zero;
	private Vector3 shootingStarTarget = Vector3.zero;

	// Use this for initialization
	void Awake()
	{
		// Only the starting position; the first Update overwrites the local position.
		transform.position = starsOutPos;
	}

	// Update is called once per frame
	void Update()
	{
		UpdateShootingStars();
		// The lerp fraction grows from 0 to 1 over each wait period and is applied to the
		// already-moved position. The stars therefore ease quickly at first and settle before the
		// next target; at 1.5 s they close half the remaining gap in that frame.
		shootingStarPos = Vector3.Lerp(shootingStarPos, shootingStarTarget, timer / shootingStarWaitTime);
		transform.localPosition = starsInPos + shootingStarPos;
	}

	void UpdateShootingStars()
	{
		timer += Time.deltaTime;
		if (timer >= shootingStarWaitTime)
		{
			timer = 0;
			shootingStarTarget = Random.insideUnitSphere * shootingStarSpread;
			shootingStarTarget.z = 0;
		}
	}
} // class

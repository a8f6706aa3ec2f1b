/*
 * Narrows the trail's end width and puts the trail in the obstacle sorting layer, then destroys
 * the object once it drops below y = 3.
 */
using UnityEngine;

public class TrailAdjust : MonoBehaviour
{
	private TrailRenderer trail;
	private float trailReduceFactor = 0.3f;
	
	void Start ()
	{
		trail = GetComponent<TrailRenderer>();
		trail.sortingLayerName = "Game_Obstacles";
		
		// With a start width of 1, the end width becomes 0.3.
		trail.endWidth = trail.startWidth * trailReduceFactor;
	}
	
	void Update()
	{
		if (transform.position.y < 3f)
		{
			Destroy(gameObject);
		}
	}
}

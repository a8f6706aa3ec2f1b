/*
 * Moves an orthographic camera vertically after the target. It looks above the target while
 * climbing and below otherwise, zooms out with fall speed, and never drops below its starting
 * height.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {
	
	public Transform target;
	public float speed = 2.0f;
	public float yOffset = 3.0f; 
	
	private Camera myCamera;
	private float origY;
	private float origZ;
	private float origSize;
	
	public float maxZoomOutSize = 8.0f;

	void Awake()
	{
		myCamera = GetComponent<Camera>();
		origY = transform.position.y;
		origZ = transform.position.z;
		origSize = myCamera.orthographicSize;
	}
	
	void FixedUpdate () 
	{
		float yOff;
		if (Player.Instance.PlayerState == PlayerState.Climb)
		{
			yOff = yOffset;
		}
		else 
		{
			yOff = -yOffset;
		}
		
		float lerpFactor = 0;
		if (Player.Instance.PlayerState == PlayerState.Fall)
		{
			// Zoom follows speed only while falling; a factor of 0.5 gives a size halfway between
			// the starting size and maxZoomOutSize.
			lerpFactor = Player.Instance.GetPlayerSpeedFactor();
		}
		
		myCamera.orthographicSize = Mathf.Lerp(origSize, maxZoomOutSize, lerpFactor);
		
		Vector3 targetPos = target.position + new Vector3(0, yOff, origZ);
		// x is held at 0, so the camera never moves sideways.
		targetPos.x = 0;
		
		float adaptiveSpeedFactor = 1;
		// Follow speed grows with player speed: factor 0 keeps the base speed, factor 1 makes it
		// nine times faster.
		adaptiveSpeedFactor += 8*Player.Instance.GetPlayerSpeedFactor();
		transform.position = Vector3.Lerp (transform.localPosition, targetPos, speed*adaptiveSpeedFactor*Time.deltaTime);
		
		
		// Held at the starting height so the view never goes below where the level begins.
		if (transform.position.y < origY)
		{
			Vector3 tempPos = transform.position;
			tempPos.y = origY;
			transform.position = tempPos;
		}
		
	}
	
}

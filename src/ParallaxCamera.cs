/*
 * Tracks the camera's position on one axis and broadcasts each frame's change to subscribers such
 * as the parallax background.
 */
using UnityEngine;

public enum ParallaxAxis
{
	x, y
}

[ExecuteInEditMode]
public class ParallaxCamera : MonoBehaviour
{
	public ParallaxAxis axis;
	public delegate void ParallaxCameraDelegate(float deltaMovement);
	public ParallaxCameraDelegate onCameraTranslate;

	/// <summary>
	/// Last seen position on the chosen axis; set in Start, so changing axis later compares against
	/// the other axis's old value.
	/// </summary>
	private float oldPosition;

	// Use this for initialization
	void Start ()
	{
		switch (axis)
		{
			case ParallaxAxis.x:
				oldPosition = transform.position.x;
				break;
			case ParallaxAxis.y:
				oldPosition = transform.position.y;
				break;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		switch (axis)
		{
			case ParallaxAxis.x:
				if (transform.position.x != oldPosition)
				{
					if (onCameraTranslate != null)
					{
						// The delta is old minus new; for example, moving from 10 to 12 sends -2.
						onCameraTranslate(oldPosition - transform.position.x);
					}
					// Updates only after a change, so unchanged frames send nothing and each delta
					// covers exactly one frame.
					oldPosition = transform.position.x;
				}
				break;
			case ParallaxAxis.y:
				if (transform.position.y != oldPosition)
				{
					if (onCameraTranslate != null)
					{
						onCameraTranslate(oldPosition - transform.position.y);
					}
					oldPosition = transform.position.y;
				}
				break;
			default:
				break;
		}
	}
}

/*
 * Shifts this layer's local position by the camera delta scaled by parallaxFactor, on the camera's
 * axis.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxLayer : MonoBehaviour
{
	public float parallaxFactor;
	private ParallaxCamera parallaxCamera;

	void Awake()
	{
		parallaxCamera = Camera.main.GetComponent<ParallaxCamera>();
	}
	
	public void Move(float delta)
	{
		Vector3 newPos = transform.localPosition;

		switch (parallaxCamera.axis)
		{
			case ParallaxAxis.x:
				// With delta -2 and factor 0.5, x rises by 1, so the layer follows the camera by
				// half its movement.
				newPos.x -= delta * parallaxFactor;
				break;
			case ParallaxAxis.y:
				newPos.y -= delta * parallaxFactor;
				break;
		}

		transform.localPosition = newPos;
	}
}

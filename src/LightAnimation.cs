/*
 * Spins this object around its x axis at speed degrees per second and copies the light's intensity
 * into a static field each frame.
 */
using UnityEngine;

public class LightAnimation : MonoBehaviour
{
	[SerializeField]
	private Light myLight;

	[SerializeField]
	private float speed = 2.1f;

	public static float actualIntensity;

	void Update()
	{
		actualIntensity = myLight.intensity;
		transform.Rotate(Vector3.right * Time.deltaTime * speed);
	}
}

/*
 * The main camera's shake receiver: Player sends DoShake at game over, and the camera is moved by a
 * small random offset each frame for shakeDuration seconds.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float shakeDuration = 0.5f;
	public float shakeAmount = 0.2f;
	private float shakeTimer;

	void DoShake()
	{
		shakeTimer = shakeDuration;
	}

	void Update()
	{
		if (shakeTimer > 0)
		{
			shakeTimer -= Time.deltaTime;
			Vector3 offset = Random.insideUnitSphere * shakeAmount;
			offset.z = 0;
			transform.position += offset;
		}
	}
}

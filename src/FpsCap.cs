/*
 * Applies targetFps to the engine's frame-rate cap, but only when the value changes.
 */
using UnityEngine;

public class FpsCap : MonoBehaviour
{
	public int targetFps = -1;
	/// <summary>
	/// This starts at 0, so the default of -1 differs and is applied on the first Update.
	/// </summary>
	int lastFpsTarget;

	void Update()
	{
		if (lastFpsTarget != targetFps)
		{
			lastFpsTarget = targetFps;
			Application.targetFrameRate = targetFps;
		}
	}
}

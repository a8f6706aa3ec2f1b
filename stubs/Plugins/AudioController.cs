// Stand-in for the audio plug-in's AudioController. There is no sound device here: it prints what it
// is asked to play ("music: ...") and keeps the global volume.
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static AudioController Instance;
	static float globalVolume = 1;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public static void Play(string audioID) { Debug.Log("music: play " + audioID); }
	public static void PlayMusic(string audioID) { Debug.Log("music: " + audioID); }
	public static void PlayMusic(string audioID, float volume, float delay, float startTime) { Debug.Log("music: " + audioID + " after " + delay + " s"); }
	public static void PauseMusic(float fadeOut) { Debug.Log("music: paused"); }
	public static void UnpauseMusic(float fadeIn) { Debug.Log("music: resumed"); }
	public static float GetGlobalVolume() { return globalVolume; }

	public static void SetGlobalVolume(float volume)
	{
		globalVolume = volume;
		Debug.Log("music: volume " + volume);
	}
}

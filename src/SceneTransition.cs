/*
 * Loads the next scene in build order in the background but holds its activation for
 * transitionWaitTime seconds, so this scene stays on screen at least that long.
 */
using UnityEngine;
using System.Collections;

public class SceneTransition : MonoBehaviour {
	
	public float transitionWaitTime = 2;
	
	// Use this for initialization
	IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel + 1);
		async.allowSceneActivation = false;
		
		yield return new WaitForSeconds(transitionWaitTime);
		async.allowSceneActivation = true;
	}
	
}

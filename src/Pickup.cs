/*
 * Handles a collected pickup. OnPickup destroys the item and plays an effect where it was. Without
 * spawnJumper, the + sign plays once and destroys itself. With spawnJumper, the sign plays fast in
 * ping-pong, and after 0.15 s one random child trampoline is activated with a spawn effect. Awake
 * gathers every Trampoline child, including inactive ones, and hides them all.
 */
using System;
using UnityEngine;
using System.Collections;

// either display the "+" when depleted or enable the trampoline

public class Pickup : MonoBehaviour
{
	public GameObject item;
	public SpritesAnim handAnim; // (the + sign)
	public GameObject pickupFxPrefab;
	
	// this whole group is spawned when trampoline is enabled
	public GameObject spawnTrampolineFx;
	// assign one of the trampolines at runtime
	private Trampoline[] trampolines;
	
	public bool spawnJumper;
	
	void Awake() {
		trampolines = GetComponentsInChildren<Trampoline>(true);
		HideAllTrampolines();	
	}
	
	void OnBecameVisible() {
		print("OnBecameVisible " + name);
	}
	
	void HideAllTrampolines() {
		for (int i = 0; i < trampolines.Length; i++) {
			trampolines[i].gameObject.SetActive(false);				
		}
	}
	
	// play the ugly fx
	public void OnPickup() {
		Destroy(item);
		
		// item's position is still readable here because Destroy only takes effect at the end of
		// the frame.
		GameObject go = Instantiate(pickupFxPrefab, item.transform.position, Quaternion.identity) as GameObject;
		SpritesAnim anim = go.GetComponent<SpritesAnim>();
		anim.randomFPS = false;
		anim.animFPS = 24;
		go.transform.localScale = Vector3.one * 1.5f;
		
		if (spawnJumper) {
			AudioController.Play("TrampolineSpawn");
			handAnim.animFPS = 120;
			handAnim.pingPong = true;
			StartCoroutine("DelayedActivateTrampoline");
		} else {
			handAnim.destroyOnEnd = true;
			handAnim.animFPS = 24;
			handAnim.pingPong = false;
		}
		
		handAnim.Play ();
	}
	
	IEnumerator DelayedActivateTrampoline() {
		yield return new WaitForSeconds(0.15f);
		int trampolineId = UnityEngine.Random.Range(0, trampolines.Length);		
		trampolines[trampolineId].gameObject.SetActive(true);
		
		Instantiate(spawnTrampolineFx, trampolines[trampolineId].gameObject.transform.position, Quaternion.identity);
	}
}

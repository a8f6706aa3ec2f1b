/*
 * Scatters numClouds randomly chosen cloud sprites upward from this object at startup, each at a
 * random local X within XRange and parented here. Each cloud draws a fresh random step that is
 * multiplied by its index, so the gaps are uneven and do not accumulate. Sorting order comes from
 * a counter shared by all instances.
 */
using System;
using UnityEngine;

public class CloudGenerator : MonoBehaviour
{
	public bool forcedScale = false;
	public UnityEngine.Object[] cloudPrefabs;
	
	public int numClouds = 16;
	public float YAdjust = 10f;
	public Vector2 XRange = new Vector2(0f, 6f);
	public float scale = 0.2f;
	
	// cloud height difference
	public Vector2 tileHeightRange = new Vector2(20f, 50f);
	
	
	
    private static Vector3 pos = Vector3.zero;
    private static int globalCount = 0;
    private static GameObject go;
    	
	void Awake() {
		GenerateTiles();
	}
	
	void GenerateTiles() {
		
		for (int i = 0; i < numClouds; i++) {
			UnityEngine.Object prefab = cloudPrefabs[UnityEngine.Random.Range(0, cloudPrefabs.Length)];
			float tileHeight = UnityEngine.Random.Range(tileHeightRange.x, tileHeightRange.y);
			// Example: at i = 3 with a drawn step of 40 and scale 0.2, the cloud sits 24 above
			// YAdjust.
			float height = (tileHeight * i) * scale;

			CreateSpriteFromPrefab(prefab, height);
		}
	}
	
	private void CreateSpriteFromPrefab(UnityEngine.Object prefab, float height) {
		go = Instantiate(prefab) as GameObject;
		pos = transform.position;
		pos.y += height + YAdjust;
		go.transform.position = pos;
		// Without forcedScale, each cloud keeps its prefab's own scale.
		if (forcedScale) {
			go.transform.localScale = new Vector3(scale, scale, 1);
		}
		go.GetComponent<SpriteRenderer>().sortingOrder = globalCount++;
		go.transform.parent = transform;
		
		// set random X after referring to itself as the parent object
		pos = go.transform.localPosition;		
		pos.x = UnityEngine.Random.Range(XRange.x, XRange.y);
		go.transform.localPosition = pos;
	}
}

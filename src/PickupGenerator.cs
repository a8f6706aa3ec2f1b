/*
 * Lays out numPickups pickups up a column at startup. Each one sits a random spreadRange step
 * above the last, on a random left or right side, and is parented here. The last prefab in the
 * list is reserved for every tenth slot, starting with the first.
 */
using System;
using UnityEngine;

public class PickupGenerator : MonoBehaviour
{
	public UnityEngine.Object[] pickupPrefabs;
	
	public float scale = 0.3f;
	
	public int numPickups = 100;
	public float startHeight = 10f;
	public float width = 0.9f;
	public Vector2 spreadRange = new Vector2(3f, 7f);
		
	
    private static Vector3 pos = Vector3.zero;
    private static GameObject go;
    	
	void Awake() {
		GeneratePickups();
	}
	
	void GeneratePickups() {
  
		float height = startHeight;
		for (int i = 0; i < numPickups; i++) {
			UnityEngine.Object prefab;
			if (i % 10 == 0) {
				// every 10th slot, force the last prefab (trampolines)
				prefab = pickupPrefabs[pickupPrefabs.Length - 1];
			} else {
				// Integer Random.Range excludes its upper bound, so Length-1 keeps the reserved
				// last prefab out of the ordinary slots.
				prefab = pickupPrefabs[UnityEngine.Random.Range(0, pickupPrefabs.Length-1)];
			}
			float itemSpread = UnityEngine.Random.Range(spreadRange.x, spreadRange.y);
			height += itemSpread;

			CreateSpriteFromPrefab(prefab, height);
		}
	}
	
	private void CreateSpriteFromPrefab(UnityEngine.Object prefab, float height) {
		go = Instantiate(prefab) as GameObject;
		pos = transform.position;
		bool isRight = UnityEngine.Random.Range(0f, 1f) > 0.5f;
		pos.x += isRight ? width : -width;
		pos.y += height;
		go.transform.position = pos;
		go.transform.localScale = new Vector3(isRight ? -scale : scale, -scale, 1);
		go.transform.parent = transform;
	}
}

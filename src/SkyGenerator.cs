/*
 * Stacks numSkies sky sprites upward from this object at startup. Each sits tileHeight above the
 * previous one, is stretched by scale and is parented here.
 */
using System;
using UnityEngine;

public class SkyGenerator : MonoBehaviour
{
	public UnityEngine.Object[] skyPrefabs;
	
	public int numSkies = 16;
	public Vector2 scale = new Vector2(1000f, 0.75f);
	
	public float tileHeight = 38.46f;
	
	
	
    private static Vector3 pos = Vector3.zero;
    private static int globalCount = 0;
    private static GameObject go;
    	
	void Awake() {
		GenerateTiles();
	}
	
	void GenerateTiles() {
		
		for (int i = 0; i < numSkies; i++) {
			// Integer division splits the column into equal bands per prefab. Example: 16 skies
			// and 4 prefabs give prefab 0 for i 0–3, prefab 1 for 4–7, and so on.
			int spriteId = i * skyPrefabs.Length / numSkies;
			UnityEngine.Object prefab = skyPrefabs[spriteId];
			float height = tileHeight * i;

			CreateSpriteFromPrefab(prefab, height);
		}
	}
	
	private void CreateSpriteFromPrefab(UnityEngine.Object prefab, float height) {
		go = Instantiate(prefab) as GameObject;
		pos = transform.position;
		pos.y += height;
		go.transform.position = pos;
		go.transform.localScale = new Vector3(scale.x, scale.y, 1);
		go.GetComponent<SpriteRenderer>().sortingOrder = globalCount++;
		go.transform.parent = transform;
	}
}

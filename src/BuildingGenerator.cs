/*
 * Builds a building column at startup. One base sprite is placed at this object's position, then
 * numPieces randomly chosen tiles are stacked upward, each parented here. Sorting order rises with
 * every sprite, using a counter shared by all instances of this class.
 */
using System;
using UnityEngine;

public class BuildingGenerator : MonoBehaviour
{
	public UnityEngine.Object basePrefab;
	public UnityEngine.Object[] tilesPrefabs;
	
	public float scale = 0.2f;
	
	public int numPieces = 10;
	public float baseHeight = 6.9f;
	public float tileHeight = 5.28f;
	
    private static Vector3 pos = Vector3.zero;
    private static int globalCount = 0;
    private static GameObject go;
    	
	void Awake() {
		GenerateTiles();
	}
	
	void GenerateTiles() {
	  
		// generate baseHeight
		CreateSpriteFromPrefab(basePrefab, 0f);

		// generate random platform pieces
		for (int i = 0; i < numPieces; i++) {
			UnityEngine.Object prefab = tilesPrefabs[UnityEngine.Random.Range(0, tilesPrefabs.Length)];
			// Example: with the defaults, tile 0 sits 6.9 * 0.2 = 1.38 above the base and tile 1
			// sits (6.9 + 5.28) * 0.2 = 2.436 above it.
			float height = ((baseHeight + (tileHeight * i)) * scale);

			CreateSpriteFromPrefab(prefab, height);
		}
	}
	
	private void CreateSpriteFromPrefab(UnityEngine.Object prefab, float height) {
		go = Instantiate(prefab) as GameObject;
		pos = transform.position;
		pos.y += height;
		go.transform.position = pos;
		go.transform.localScale = new Vector3(scale, scale, 1);
		go.GetComponent<SpriteRenderer>().sortingOrder = globalCount++;
		go.transform.parent = transform;
	}
}

/*
 * Moves an object by fixed per-axis speeds each physics step and can place it at start, randomize
 * its X speed, and reverse direction on touching bounds.
 */
using UnityEngine;

public class Translator : MonoBehaviour
{
	public bool overrideTransform = false;
	public float transformX = 0;
	public float transformY = 0;
	public float transformZ = 0;
    public bool translateActive;
	public bool colliderInvert;
    public float translateSpeedX = 1;
    public float translateSpeedY = 1;
    public float translateSpeedZ = 1;

    public bool randomTranslateValue;
    [Range(0.1f, 5)]
    public float maxRandom;

    void Awake()
    {
        // The randomizer runs before the position override, and it only changes the X speed.
        Randomizer();
        if (overrideTransform)
        {
            transform.position = new Vector3(transformX, transformY, transformZ);
        }
    }

    void OnTriggerEnter2D(Collider2D sensor)
    {
   		// Bounds need a trigger collider tagged "Bounds"; reversing all three speeds turns the
   		// object back along its path.
   		if (sensor.transform.tag == "Bounds" && colliderInvert == true)
		{
            translateSpeedX *= -1;
            translateSpeedY *= -1;
            translateSpeedZ *= -1;
		}
    }
    
    void FixedUpdate()
    {
        if (translateActive)
        {
			// Translate works in local space by default, moving 0.1 times each speed per physics
			// step.
			transform.Translate(translateSpeedX*0.1f, translateSpeedY*0.1f, translateSpeedZ*0.1f);
        }
    }

    void Randomizer()
    {
        if (randomTranslateValue)
        {
            translateSpeedX = Random.Range(0.1f, maxRandom);
        }
    }
}

/*
 * Scrolls the RawImage's texture upward by moving its UV rectangle a little every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class RawImageOffset : MonoBehaviour
{
    public float scrollSpeed = 0.03f;

    RawImage rawImg;

    void Awake()
    {
        rawImg = GetComponent<RawImage>();
    }

    void Update()
    {
        Rect newOffset = rawImg.uvRect;
        newOffset.y += scrollSpeed * Time.deltaTime;

        // Wrapping keeps y within about 0..1; at 0.03 per second a full cycle takes about 33
        // seconds.
        if (newOffset.y > 1.0f)
            newOffset.y -= 1.0f;

        rawImg.uvRect = newOffset;
    }
}

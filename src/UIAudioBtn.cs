/*
 * Polls the global volume each frame and shows the on or off sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAudioBtn : MonoBehaviour
{
    public Sprite audioOn;
    public Sprite audioOff;

    Image img;

    void Awake()
    {
        img = GetComponent<Image>();

        UpdateSprites();
    }

    void Update()
    {
        UpdateSprites();
    }

    void UpdateSprites()
    {
        // Any volume above zero counts as on, so this stays correct however the volume was
        // changed.
        if (AudioController.GetGlobalVolume() > 0.0f)
            img.sprite = audioOn;
        else
            img.sprite = audioOff;
    }
}

/*
 * Manages a settings popup. Button 0 toggles the options, and the rest stay hidden until toggled.
 * Showing or hiding resizes the black background to the share of buttons that are visible. Audio
 * toggles the global volume between 1 and 0 with a static flag, and restore asks the store for
 * earlier purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public enum SettingsButtonId
{
    Options,
    RestoreIAP,
    Audio
}
public class UISettingsButtons : MonoBehaviour
{
    public Image bg; //black opaque bg

    Button[] buttons;

    bool showOptions = false;
    static bool audioOn = true;

    Vector2 origPopupSize;

    void Awake()
    {
        buttons = GetComponentsInChildren<Button>();
        origPopupSize = bg.rectTransform.sizeDelta;

        bg.gameObject.SetActive(false);
        ShowButtons(false);
    }

    void ShowButtons(bool value)
    {
        // Starts at 1, so the options toggle itself always stays visible.
        for (int i = 1; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(value);
        }
    }

    void ShowOptions(bool value)
    {
        ShowButtons(value);
        bg.gameObject.SetActive(value);
        ResizePopup();
    }
    void ResizePopup()
    {
        //resize to the number of active buttons
        Vector2 newSize = origPopupSize;
        int buttonCount = 0;
        for (int i = 0; i < buttons.Length; i++)
        {
            // activeInHierarchy also reflects parent objects, so buttons under a hidden parent are
            // not counted.
            if (buttons[i].gameObject.activeInHierarchy)
            {
                buttonCount++;
            }
        }
        // The original height is scaled by the active share plus 10; for example, with 300 and 3
        // buttons, one active gives 110 and all active give 310.
        newSize.y *= (float)buttonCount/buttons.Length;
        newSize.y += 10;
        bg.rectTransform.sizeDelta = newSize;
    }
    public void OnOptionsToggle()
    {
        // The popup cannot toggle while a cross-promo is showing.
        if (AdMgr.ShowingCrossPromo)
            return;

        showOptions = !showOptions;
        ShowOptions(showOptions);
    }

    public void OnAudioToggle()
    {
        // Static, so the audio state survives scene loads; it assumes the volume started at 1.
        audioOn = !audioOn;
        if (audioOn)
        {
            AudioController.SetGlobalVolume(1.0f);
        }
        else
        {
            AudioController.SetGlobalVolume(0.0f);
        }
    }

    public void OnRestoreIAP()
    {
        SmartIAP.Instance().RestoreCompletedTransactions();
    }
}

/*
 * Each frame, shows either the select button or the buy button, depending on whether the selected
 * character is unlocked.
 */
using UnityEngine;

public class UICharacterSelect : MonoBehaviour
{
    public GameObject selectBtn;
    public GameObject buyBtn;

    void Update()
    {
        UpdateButtons();
    }

    void UpdateButtons()
    {
        if (Const.IsSelectedUnlocked())
        {
            selectBtn.SetActive(true);
            buyBtn.SetActive(false);
        }
        else
        {
            selectBtn.SetActive(false);
            buyBtn.SetActive(true);
        }
    }
}

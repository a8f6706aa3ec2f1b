/*
 * Switches between the title and character-select panels. Start shows the title. A Fire1 press
 * while the title is visible moves to character select, unless a UI element currently holds
 * selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum ScreenType
{
    Title,
    CharacterSelect,
    Game
}

public class UIMgr : MonoBehaviour
{
    public GameObject titleGO;
    public GameObject charSelectGO;



    void Start()
    {
        ShowScreen(ScreenType.Title);
    }

    void Update()
    {
        var currentEventSystem = EventSystem.current;
        // Skipping input while a UI object is selected stops a button press from also advancing
        // the screen.
        if (currentEventSystem && currentEventSystem.currentSelectedGameObject != null)
            return;

        if (Input.GetButtonDown("Fire1") && titleGO.activeInHierarchy)
            ShowScreen(ScreenType.CharacterSelect);
    }

    public void ShowScreen(ScreenType screenType)
    {
        // Hiding first makes each call leave exactly one panel active; Game leaves both hidden.
        HideAll();

        switch (screenType)
        {
            case ScreenType.Title:
                titleGO.SetActive(true);
                break;
            case ScreenType.CharacterSelect:
                // Depends on UIMainMenuButtons.Instance having been set in its Awake before this
                // runs.
                UIMainMenuButtons.Instance.ShowButtons(false);
                charSelectGO.SetActive(true);
                break;
            case ScreenType.Game:
                break;
            default:
                Debug.LogError("undefined screen " + screenType.ToString());
                break;
        }
    }

    void HideAll()
    {
        titleGO.SetActive(false);
        charSelectGO.SetActive(false);
    }

}

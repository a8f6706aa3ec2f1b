/*
 * Starts scene music on wake, choosing a track by the loaded scene's name, and offers button-sound
 * methods for UI events to call.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour
{
    public static AudioHandler Instance;
	
	void Awake()
	{
        // Each new instance overwrites Instance, so it points at whichever handler woke most
        // recently; scenes other than these two start no music here.
        Instance = this;
		if(Application.loadedLevelName=="title_screen")
		{
			AudioController.PlayMusic("TitleTheme");
		}
		if(Application.loadedLevelName=="char_select")
		{
			AudioController.PlayMusic("CharSelect");
		}
    }

    public void ButtonToggle()
    {
        AudioController.Play("ButtonToggle");
    }

    public void ButtonPress()
    {
        AudioController.Play("ButtonPress");
    }
}

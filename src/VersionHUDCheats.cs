/*
 * Writes "v" plus the bundle version into this object's Text once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionHUDCheats : MonoBehaviour
{
    Text versionText;

    void Awake()
    {
        // Fetched in Awake so the reference is ready before Start writes the text.
        versionText = GetComponent<Text>();
    }

    void Start()
    {
        UpdateVersion();
    }

    void UpdateVersion()
    {
		string outputVersion = "v" + CurrentBundleVersion.version;
        versionText.text = outputVersion;
    }

}

/*
 * Runs the main menu: on start it restores normal time and shows an interstitial ad, buttons load
 * character selection or open store pages, and Escape is forwarded to an ad SDK.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_Menu_Manager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A scene that left time scaled down would otherwise freeze this menu.
        Time.timeScale = 1;
        ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public void Play_Btn()
    {
                SceneManager.LoadScene("Character_Selection");
    }

    public void Feed_Back()
    {
        Application.OpenURL("market://details?id=com.examplestudio.legendofboxingkungfu");
    }

    public void More_Games()
    {
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            StartApp.AdSdk.Instance.OnBackPressed();
        }
    }
}

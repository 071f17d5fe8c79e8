/*
 * Turns the rain and snow effect objects on or off once, at scene start, by the active scene's
 * exact name; names other than "1" to "10" leave both objects in their scene-set state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeatherManager : MonoBehaviour
{

    /// <summary>
    /// Both fields must be assigned in the Inspector, or a matching scene name throws at SetActive.
    /// </summary>
    public GameObject Rain;
    public GameObject Snow;

    // Start is called before the first frame update
    void Start()
    {
        // Matching is by exact string, so a scene named "03" matches no branch.
        Scene currentlevel = SceneManager.GetActiveScene();
        if (currentlevel.name == "1")
        {
            Rain.SetActive(false);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "2")
        {
            Rain.SetActive(false);
            Snow.SetActive(false);
        }
        // Scenes "3", "4", "8" and "9" get rain only, "5" and "10" snow only, the rest neither.
        if (currentlevel.name == "3")
        {
            Rain.SetActive(true);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "4")
        {
            Rain.SetActive(true);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "5")
        {
            Rain.SetActive(false);
            Snow.SetActive(true);
        }
        if (currentlevel.name == "6")
        {
            Rain.SetActive(false);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "7")
        {
            Rain.SetActive(false);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "8")
        {
            Rain.SetActive(true);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "9")
        {
            Rain.SetActive(true);
            Snow.SetActive(false);
        }
        if (currentlevel.name == "10")
        {
            Rain.SetActive(false);
            Snow.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}

/*
 * On start, reads a saved preference to set this stage's lock flag and the matching visibility of
 * its third child.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage_Data : MonoBehaviour
{
    public bool Locked;
    public GameObject Selector;

    // Use this for initialization
    void Start()
    {
        // An unset key reads as 0, so the stage starts locked.
        if (PlayerPrefs.GetInt("10") == 1)
        {
            Locked = false;
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            Locked = true;
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
        }
    }
}

using UnityEngine;

public class Stage_Manager : MonoBehaviour
{
    public GameObject village, city;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so the stage follows the "Village" pref live; any value
        // other than 0 or 1 leaves both stages as they are.
        if(PlayerPrefs.GetInt("Village") == 1)
        {
            village.SetActive(true);
            city.SetActive(false);
        }

        if(PlayerPrefs.GetInt("Village") == 0)
        {
            village.SetActive(false);
            city.SetActive(true);
        }
    }

}

using UnityEngine;

public class VechileManager : MonoBehaviour
{
    public GameObject[] Players;
    // Start is called before the first frame update
    void Start()
    {
        // "SelectedPlayer" defaults to 0 and must be a valid index into Players.
        Players[PlayerPrefs.GetInt("SelectedPlayer")].SetActive(true);  //Select the Players 
    }
}

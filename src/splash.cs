/*
 * Spawns the background object, keeps the object tagged Bg alive across scene loads, then opens
 * Main_Menu after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class splash : MonoBehaviour
{
    public GameObject Bg;
    void Start()
    {
        GameObject.Instantiate(Bg);
        GameObject BGsound = GameObject.FindGameObjectWithTag("Bg");
        DontDestroyOnLoad(BGsound);
        Invoke("Star_Game", 2f);
    }

    void Star_Game()
    {
        SceneManager.LoadScene("Main_Menu");
    }            

}

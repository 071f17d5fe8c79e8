using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelUnlock : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Scene names must be integers; int.Parse throws otherwise.
        var sceneNumb = int.Parse(SceneManager.GetActiveScene().name);
        // The key is the next scene number as text, so scene "3" sets key "4" to 1.
        PlayerPrefs.SetInt(sceneNumb + 1 + string.Empty, 1);
        Debug.Log("ho gya Unlock check kro "+ sceneNumb);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

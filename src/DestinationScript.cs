using UnityEngine;
using UnityEngine.SceneManagement;

public class DestinationScript : MonoBehaviour
{
    /// <summary>
    /// Name of the scene to load next; empty by default and not read here.
    /// </summary>
    public string NextLevelName = string.Empty;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

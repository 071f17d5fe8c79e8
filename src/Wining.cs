using UnityEngine;

public class Wining : MonoBehaviour
{
    public GameObject youwon;
    // Start is called before the first frame update
    void Start()
    {
        // This is shown once when the object starts. Nothing here hides it again.
        youwon.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

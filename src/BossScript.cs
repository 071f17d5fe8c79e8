using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Registers this object as the boss on the BossHealth attached to the object named
        // "PlayerHealthBar".
        GameObject.Find("PlayerHealthBar").GetComponent<BossHealth>().Boss = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}

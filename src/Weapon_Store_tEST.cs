using UnityEngine;
 
public class Weapon_Store_tEST : MonoBehaviour
{
    public GameObject[] items;
    public GameObject RightButton;
    public GameObject LeftButton;
    /// <summary>
    /// This is the index that right() shows next. left() steps back first and then shows.
    /// </summary>
    int i = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The arrow buttons are shown or hidden each frame from the current index.
        if(i == 0)
        {
            LeftButton.SetActive(false);
        }

        if( i == 1)
        {
            LeftButton.SetActive(true);
        }
        if (i == 5)
        {
            RightButton.SetActive(false);
        }

        if(i == 4)
        {
            RightButton.SetActive(true);
        }

    }


    public void right()
    {
        if (i >= 0)
        {
            items[i].SetActive(true);
            i++;
            
        }
    }

    public void left()
    {
        if (i <= 5)
        {
            Invoke("Off", 0f);
            i--;

            items[i].SetActive(true);

        }

    }

    /// <summary>
    /// Invoked by left() on a later frame, after it has stepped back: hides the item at i, the one
    /// that right() showed last.
    /// </summary>
    void Off()
    {
        items[i].SetActive(false);
    }



}

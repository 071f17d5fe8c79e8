/*
 * Each frame checks whether any active object tagged Revolver exists and, through RevolverOff or
 * RevolverOn, matches the revolver copy of each currently active fighter to it. Fighters that are
 * inactive keep their copy unchanged.
 */
using UnityEngine;

public class Revolver_Checker : MonoBehaviour
{
    public GameObject Revolver;
    public GameObject king, law, jin, paul, nina;

    public GameObject kingRevolver, ninaRevolver, LawRevolver, PaulRevolver, JinRevolver;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Searched again every frame, so the copies follow the tagged object as it appears or goes
        // away.
        Revolver = GameObject.FindGameObjectWithTag("Revolver");

        if(Revolver == null)
        {
            // Invoke schedules the method by name instead of calling it directly.
            Invoke("RevolverOff", 0f);
        }
        else if(Revolver.activeSelf)
        {
            Invoke("RevolverOn", 0f);

        }
    }

    /// <summary>
    /// Five fighter and copy pairs are checked independently; with several fighters active, each
    /// one's copy is turned off.
    /// </summary>
    void RevolverOff()
    {
        if(king.activeSelf)
        {
            kingRevolver.SetActive(false);
           
        }

        if(nina.activeSelf)
        {
            ninaRevolver.SetActive(false);

        }

        if(jin.activeSelf)
        {
            JinRevolver.SetActive(false);

        }

        if(paul.activeSelf)
        {
            PaulRevolver.SetActive(false);

        }

        if(law.activeSelf)
        {
            LawRevolver.SetActive(false);

        }
    }

    /// <summary>
    /// This mirrors RevolverOff, switching on the revolver copy of each fighter that is currently
    /// active.
    /// </summary>
    void RevolverOn()
    {
        if (king.activeSelf)
        {
            kingRevolver.SetActive(true);

        }

        if (nina.activeSelf)
        {
            ninaRevolver.SetActive(true);

        }

        if (jin.activeSelf)
        {
            JinRevolver.SetActive(true);

        }

        if (paul.activeSelf)
        {
            PaulRevolver.SetActive(true);

        }

        if (law.activeSelf)
        {
            LawRevolver.SetActive(true);

        }
    }

}

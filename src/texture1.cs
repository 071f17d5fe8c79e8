/*
 * Switches the previewed fighter: each button swaps this renderer's material, lights that
 * fighter's glow image and shows only that fighter's model. Start must run first, since it fetches
 * the renderer the buttons use.
 */
using UnityEngine;
using UnityEngine.UI;

public class texture1 : MonoBehaviour
{
    /// <summary>
    /// Indexes used: 0 at start, 1 king, 2 nina, 3 law, so at least four materials are needed.
    /// </summary>
    public Material[] materials;
    Renderer rend;
    public GameObject lawGlow, kingGlow, NinaGlow;
    public GameObject law, king, nina;


    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        // sharedMaterial assigns the asset itself rather than a per-renderer instance.
        rend.sharedMaterial = materials[0];

        // All three glows start off, so none is lit until a button is pressed.
        lawGlow.GetComponent<Image>().enabled = false;
        kingGlow.GetComponent<Image>().enabled = false;
        NinaGlow.GetComponent<Image>().enabled = false;
    }
    public void LawButton()
    {
        rend.sharedMaterial = materials[3];
        lawGlow.GetComponent<Image>().enabled = true;
        kingGlow.GetComponent<Image>().enabled = false;
        NinaGlow.GetComponent<Image>().enabled = false;



        law.SetActive(true);
        king.SetActive(false);
        nina.SetActive(false);
    }

    public void KingButton()
    {
        rend.sharedMaterial = materials[1];
        lawGlow.GetComponent<Image>().enabled = false;
        kingGlow.GetComponent<Image>().enabled = true;
        NinaGlow.GetComponent<Image>().enabled = false;

        law.SetActive(false);
        king.SetActive(true);
        nina.SetActive(false);
    }

    public void NinaButton()
    {
        rend.sharedMaterial = materials[2];
        lawGlow.GetComponent<Image>().enabled = false;
        kingGlow.GetComponent<Image>().enabled = false;
        NinaGlow.GetComponent<Image>().enabled = true;

        law.SetActive(false);
        king.SetActive(false);
        nina.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

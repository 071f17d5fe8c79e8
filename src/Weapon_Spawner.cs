/*
 * Picks at start which one weapon pair to show, from flags saved in PlayerPrefs. Each weapon
 * exists twice, as a plain field and a field ending in 2, and every branch switches both sets the
 * same way so they never disagree. Keys are tested in a fixed order and the first one equal to 1
 * wins, so saving several flags is harmless but only the earliest counts.
 */
using UnityEngine;

public class Weapon_Spawner : MonoBehaviour
{
    public GameObject handgun, revolver, knife, dager, bat, slugger;
    public GameObject handgun2, revolver2, knife2, dager2, bat2, slugger2;
    // Start is called before the first frame update
    void Start()
    {
            // NoWeapon is tested first and overrides all weapon flags; a missing key reads as 0,
            // so it does not match.
            if (PlayerPrefs.GetInt("NoWeapon") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(false);
            knife.SetActive(false);
            dager.SetActive(false);
            bat.SetActive(false);
            slugger.SetActive(false);

            // The second set is cleared too, so neither copy shows a weapon.
            handgun2.SetActive(false);
            revolver2.SetActive(false);
            knife2.SetActive(false);
            dager2.SetActive(false);
            bat2.SetActive(false);
            slugger2.SetActive(false);
        }

            else if (PlayerPrefs.GetInt("HandGun") == 1)
            {
                handgun.SetActive(true);
            revolver.SetActive(false);
            knife.SetActive(false);
            dager.SetActive(false);
            bat.SetActive(false);
            slugger.SetActive(false);

            handgun2.SetActive(true);
            revolver2.SetActive(false);
            knife2.SetActive(false);
            dager2.SetActive(false);
            bat2.SetActive(false);
            slugger2.SetActive(false);
        }

            else if (PlayerPrefs.GetInt("Revolver") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(true);
            knife.SetActive(false);
            dager.SetActive(false);
            bat.SetActive(false);
            slugger.SetActive(false);

            handgun2.SetActive(false);
            revolver2.SetActive(true);
            knife2.SetActive(false);
            dager2.SetActive(false);
            bat2.SetActive(false);
            slugger2.SetActive(false);
        }

            else if (PlayerPrefs.GetInt("Knife") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(false);
            knife.SetActive(true);
            dager.SetActive(false);
            bat.SetActive(false);
            slugger.SetActive(false);

            handgun2.SetActive(false);
            revolver2.SetActive(false);
            knife2.SetActive(true);
            dager2.SetActive(false);
            bat2.SetActive(false);
            slugger2.SetActive(false);
        }

            else if (PlayerPrefs.GetInt("Bat") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(false);
            knife.SetActive(false);
            dager.SetActive(false);
            bat.SetActive(true);
            slugger.SetActive(false);

            handgun2.SetActive(false);
            revolver2.SetActive(false);
            knife2.SetActive(false);
            dager2.SetActive(false);
            bat2.SetActive(true);
            slugger2.SetActive(false);
        }

            else if (PlayerPrefs.GetInt("ChainBat") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(false);
            knife.SetActive(false);
            dager.SetActive(false);
            bat.SetActive(false);
            slugger.SetActive(true);

            handgun2.SetActive(false);
            revolver2.SetActive(false);
            knife2.SetActive(false);
            dager2.SetActive(false);
            bat2.SetActive(false);
            slugger2.SetActive(true);
        }

            else if (PlayerPrefs.GetInt("Dagger") == 1)
            {
                handgun.SetActive(false);
            revolver.SetActive(false);
            knife.SetActive(false);
            dager.SetActive(true);
            bat.SetActive(false);
            slugger.SetActive(false);

            handgun2.SetActive(false);
            revolver2.SetActive(false);
            knife2.SetActive(false);
            dager2.SetActive(true);
            bat2.SetActive(false);
            slugger2.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

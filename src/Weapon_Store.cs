/*
 * Runs a weapon shop whose purchase methods check the coin balance saved in PlayerPrefs under
 * "CoinPref" against a fixed price. If the balance is short, they show the CoinError panel.
 * Otherwise they hide the shop button, save the reduced balance, switch on the player's matching
 * weapon object and hand a temporary pickup copy to the player. The purchase methods rely on
 * coinCount, which Update refreshes from PlayerPrefs every frame. Each purchase then starts a fade
 * that hides the store after one second and the fade image after two.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Weapon_Store : MonoBehaviour
{
    public GameObject weaponStore;
    public GameObject CoinError;

    public GameObject fadingImage;
    public GameObject weaponspawner;
    public GameObject[] Weapons;
    /// <summary>
    /// Found by name in Start and used only by Shop_Off, so a "Shop Button" object must be in the
    /// scene before any purchase.
    /// </summary>
    private GameObject Shop;


    /// <summary>
    /// Cached copy of the saved balance, refreshed every frame by Update.
    /// </summary>
    private int coinCount;

    GameObject player;

    public Text coins;
    
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Resets the knife flag on each load of this component, so it stays 1 only after
        // knifePurchase or DaggerPurchase in the same run.
        PlayerPrefs.SetInt("Knife", 0);

        Shop = GameObject.Find("Shop Button");
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the saved value each frame keeps the label and price checks in step with coins
        // changed by other scripts.
        coinCount = PlayerPrefs.GetInt("CoinPref");
        coins.text = "" + coinCount;
    }



    public void Close()
    {
        weaponStore.SetActive(false);
    }

    //If the player has enought money and the equipment trying to buy has a value. that value is taken away from the players total coins and becomes true.
    public void HandGunPurchase()
    {
        if (coinCount < 350)
        {
            CoinError.SetActive(true);
        }
        
        if (coinCount >= 350)
        {
            Shop_Off();
           
            // Example: a balance of 400 passes the 350 check, and 50 is written back to
            // "CoinPref".
            coinCount -= 350;
            PlayerPrefs.SetInt("CoinPref", coinCount);

            PlayerPrefs.SetInt("HandGun", 1);

            fadingImage.SetActive(true);
            // FadeOff hides the store after one second and schedules StartGame, which hides the
            // fade image one second later.
            Invoke("FadeOff", 1f);

            // Weapon_Obj and the Weapons prefab array share an index per weapon: 0 handgun, 1
            // revolver, 2 bat, 3 chain bat, 4 knife, 5 dagger.
            player.GetComponent<Weapons>().Weapon_Obj[0].SetActive(true);
            // The copy exists only so its WeaponPickup can give the weapon to the player. Unity's
            // Destroy removes it at the end of the frame.
            GameObject SpawnHandGun = Instantiate(Weapons[0], Weapons[0].transform.position, Weapons[0].transform.rotation);
            SpawnHandGun.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnHandGun);
            weaponClose();
        }
    }

    /// <summary>
    /// Scheduled by Invoke, and possibly more than once per purchase. Each run sets the same
    /// inactive states.
    /// </summary>
    void FadeOff()
    {
        weaponStore.SetActive(false);
        Invoke("StartGame", 1f);

    }

    void StartGame()
    {
        fadingImage.SetActive(false);
    }

    public void RevolverPurchase()
    {
        if (coinCount < 450)
        {
            CoinError.SetActive(true);
        }
        else if (coinCount >= 450)
        {
            Shop_Off();
       
            coinCount -= 450;
            PlayerPrefs.SetInt("CoinPref", coinCount);
        
            PlayerPrefs.SetInt("Revolver", 1);

            fadingImage.SetActive(true);
            Invoke("FadeOff", 1f);
        
            player.GetComponent<Weapons>().Weapon_Obj[1].SetActive(true);
            GameObject SpawnRevolver = Instantiate(Weapons[1], Weapons[1].transform.position, Weapons[1].transform.rotation);
            SpawnRevolver.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnRevolver);
            weaponClose();
        }
    }

    public void BatPurchase()
    {
        if (coinCount < 150)
        {
            CoinError.SetActive(true);
        }
        else if (coinCount >= 150)
        {
            Shop_Off();
            coinCount -= 150;
            PlayerPrefs.SetInt("CoinPref", coinCount);

            fadingImage.SetActive(true);
            Invoke("FadeOff", 1f);

            player.GetComponent<Weapons>().Weapon_Obj[2].SetActive(true);
            GameObject SpawnBat = Instantiate(Weapons[2], Weapons[2].transform.position, Weapons[2].transform.rotation);
            SpawnBat.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnBat);
            weaponClose();
        }
    }

    public void ChainBatPurchase()
    {
        if (coinCount < 250)
        {
            CoinError.SetActive(true);
        }
        else if (coinCount >= 250)
        {
            Shop_Off();
            coinCount -= 250;
            PlayerPrefs.SetInt("CoinPref", coinCount);
            fadingImage.SetActive(true);
            Invoke("FadeOff", 1f);
            player.GetComponent<Weapons>().Weapon_Obj[3].SetActive(true);
            GameObject SpawnChainBat = Instantiate(Weapons[3], Weapons[3].transform.position, Weapons[3].transform.rotation);
            SpawnChainBat.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnChainBat);
            weaponClose();
        }
    }
    /// <summary>
    /// Same flow as the other purchases at a price of 80, and it also marks "Knife" as owned.
    /// </summary>
    public void knifePurchase()
    {
        if (coinCount < 80)
        {
            CoinError.SetActive(true);
        }
        else if (coinCount >= 80)
        {
            Shop_Off();
            coinCount -= 80;
            PlayerPrefs.SetInt("CoinPref", coinCount);
            fadingImage.SetActive(true);
            Invoke("FadeOff", 1f);
            player.GetComponent<Weapons>().Weapon_Obj[4].SetActive(true);
            GameObject SpawnKnife = Instantiate(Weapons[4], Weapons[4].transform.position, Weapons[4].transform.rotation);
            SpawnKnife.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnKnife);
            weaponClose();
            PlayerPrefs.SetInt("Knife", 1);
        }
    }
    public void DaggerPurchase()
    {
        if (coinCount < 120)
        {
            CoinError.SetActive(true);
        }
        else if (coinCount >= 120)
        {
            Shop_Off();
            coinCount -= 120;
            PlayerPrefs.SetInt("CoinPref", coinCount);
            fadingImage.SetActive(true);
            Invoke("FadeOff", 1f);
            player.GetComponent<Weapons>().Weapon_Obj[5].SetActive(true);
            GameObject SpawnDagger = Instantiate(Weapons[5], Weapons[5].transform.position, Weapons[5].transform.rotation);
            SpawnDagger.GetComponent<WeaponPickup>().GiveWeaponToPlayer(player);
            Destroy(SpawnDagger);
            PlayerPrefs.SetInt("Knife", 1);
            weaponClose();

        }

    }



    /// <summary>
    /// Hides the not-enough-coins panel that a failed purchase shows.
    /// </summary>
    public void CoinClose()
    {
        CoinError.SetActive(false);
    }

    /// <summary>
    /// Called at the end of every successful purchase. It records "NoWeapon" as 1 and starts the
    /// fade.
    /// </summary>
    public void weaponClose()
    {
        PlayerPrefs.SetInt("NoWeapon", 1);

        Invoke("FadeOff", 1f);
        fadingImage.SetActive(true);
        Invoke("FadeOff", 1f);

        // Resumes normal game time, which implies the shop is used while time is paused.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Disables the shop button's click handling and image without deactivating its GameObject.
    /// </summary>
    public void Shop_Off()
    {
        Shop.GetComponent<Button>().enabled = false;
        Shop.GetComponent<Image>().enabled = false;
    }


}

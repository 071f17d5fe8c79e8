using UnityEngine;

/// <summary>
/// Sits on each weapon prefab of the store and hands that weapon to the player.
/// </summary>
public class WeaponPickup : MonoBehaviour
{
    // Index into the player's Weapon_Obj, from 0 for the handgun to 5 for the dagger.
    public int weaponIndex;

    public void GiveWeaponToPlayer(GameObject player)
    {
        // All weapons go off first, so the player holds only the one just bought.
        Weapons weapons = player.GetComponent<Weapons>();
        weapons.Weapons_Off();
        weapons.Weapon_Obj[weaponIndex].SetActive(true);
    }
}

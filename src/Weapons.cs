/*
 * Holds a set of weapon objects and deactivates every one of them on request.
 */
using UnityEngine;

public class Weapons : MonoBehaviour {
    public GameObject[] Weapon_Obj;

    //Turn Weapons Off
    public void Weapons_Off()
    {
        for (int i = 0; i < Weapon_Obj.Length; i++)
        {
            Weapon_Obj[i].SetActive(false);
        }
    }
}

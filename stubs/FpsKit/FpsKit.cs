// Stand-in for the FPS kit's PlayerWeapons, WeaponBehavior and FPSPlayer: the fields the game
// reads and writes, and the removal of the weapons.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;
    public WeaponBehavior CurrentWeaponBehaviorComponent;

    public void FncRemoveAllWeaponsAndAmmo()
    {
        currentWeapon = 0;
        Debug.Log("weapons and ammo removed");
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public AudioSource otherfx;
}

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints;
    public float StartHitPoints;
}

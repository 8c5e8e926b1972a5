/*
 * setWeaponInfo keeps only the weapon's id, and the weapon must not be null.
 */
using UnityEngine;

public class NewWeaponNotification : MonoBehaviour
{
    public GameEntry gameEntry;

    public string weaponId;

    public void setWeaponInfo(UserWeapon weapon)
    {
        this.weaponId = weapon.id;
    }
}

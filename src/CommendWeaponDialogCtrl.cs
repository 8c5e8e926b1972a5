using UnityEngine;

public class CommendWeaponDialogCtrl : MonoBehaviour
{
    // The weapon that the dialog offers.
    public static int weaponId;

    public static void SetWeaponId(int id)
    {
        weaponId = id;
    }
}

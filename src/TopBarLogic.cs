/*
 * updateUserInfo copies the player's cash and gold into the bar, and showLoading shows the Loading
 * child, which must be set first.
 */
using UnityEngine;

public class TopBarLogic : MonoBehaviour
{
    public GameObject loading;

    public int cash;

    public int gold;

    public void showLoading()
    {
        this.loading.SetActive(true);
    }

    public void updateUserInfo()
    {
        this.cash = GameZomSetting.GetInstance().playerConfiguration.cash;
        this.gold = GameZomSetting.GetInstance().playerConfiguration.gold;
    }
}

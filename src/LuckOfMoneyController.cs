/*
 * updateData copies cash and gold from resource, which must be set first or the call throws.
 */
using UnityEngine;

public class LuckOfMoneyController : MonoBehaviour
{
    public GameObject pushNotificationObject;

    public Resource resource;

    public int cash;

    public int gold;

    public void updateData()
    {
        this.cash = this.resource.cash;
        this.gold = this.resource.gold;
    }
}

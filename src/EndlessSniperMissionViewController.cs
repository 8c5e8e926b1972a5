/*
 * updateData activates the object, which brings it into ActiveObjects and Describe.
 */
using UnityEngine;

public class EndlessSniperMissionViewController : MonoBehaviour
{
    public GameEntry gameEntry;

    public void updateData()
    {
        base.gameObject.SetActive(true);
    }
}

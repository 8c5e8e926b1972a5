/*
 * updateData activates the object, which brings it into ActiveObjects and Describe.
 */
using UnityEngine;

public class SpecialOffPopupController : MonoBehaviour
{
    public GameEntry gameEntry;

    public void updateData()
    {
        base.gameObject.SetActive(true);
    }
}

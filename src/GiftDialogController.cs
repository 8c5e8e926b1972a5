using UnityEngine;

public class GiftDialogController : MonoBehaviour
{
    // The type of gift that the dialog shows: 0 the one-mao gift, 5 the big gift.
    public static int dialogType;

    public GameEntry curGameEntry;

    public static void SetDialogType(int type)
    {
        dialogType = type;
    }
}

using UnityEngine;

public class GameScenKeyEvent : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        // GetKey stays true while the key is held, so backLastLevel can run on several frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            LevelController.GetInstance().backLastLevel();
        }
    }
}

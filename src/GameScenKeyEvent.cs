/*
 * Pressing Escape returns to the previous level through LevelController.
 */
using UnityEngine;

public class GameScenKeyEvent : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LevelController.GetInstance().backLastLevel();
        }
    }
}

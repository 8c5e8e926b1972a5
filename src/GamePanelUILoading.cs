/*
 * Records Time.time on Start; the other public fields are set in the Inspector and not changed
 * here.
 */
using UnityEngine;

public class GamePanelUILoading : MonoBehaviour
{
    public GameObject[] gs;

    public float process;

    public float lastCheckRate;

    public float rate;

    private float startTime;

    private void Start()
    {
        this.startTime = Time.time;
    }

    private void Update()
    {
    }
}

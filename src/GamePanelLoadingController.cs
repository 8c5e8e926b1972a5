/*
 * Counts alpha down from 1 at speed per second and destroys its GameObject at 0, after half a
 * second at speed 2.
 */
using System;
using UnityEngine;

public class GamePanelLoadingController : MonoBehaviour
{
    public float speed = 2f;

    private float alpha;

    private void Start()
    {
        this.alpha = 1f;
    }

    private void Update()
    {
        this.alpha -= this.speed * Time.deltaTime;
        if (this.alpha <= 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}

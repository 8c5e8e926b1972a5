/*
 * Advances rate by speed per second in the editor as well as in play, because of
 * ExecuteInEditMode, and exposes a mask texture.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GamePanelCameraEffect : MonoBehaviour
{
    public float speed = 1f;

    public float rate;

    public Texture2D mask;

    private float cutRate;

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        this.rate += this.speed * Time.deltaTime;
    }
}

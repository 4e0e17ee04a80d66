/*
 * Moves this object against the camera's movement each frame, or scrolls its texture against it,
 * scaled by parallaxFactor. It also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxEffect : MonoBehaviour
{
    private Camera mainCamera;
    private Vector3 lastCameraTransform = Vector3.zero;
    private Vector2 uvVector2;

    public float parallaxFactor = 1;
    public bool uvMode = true;

    void OnEnable()
    {
        this.lastCameraTransform = Vector3.zero;
        this.uvVector2 = Vector3.zero;
        this.mainCamera = Camera.main;
    }

    void Update()
    {
        if (this.mainCamera == null)
        {
            this.mainCamera = Camera.main;
            if (this.mainCamera == null)
            {
                // still null?  just quit
                return;
            }
        }

        // Vector3.zero stands for no previous position, so the first frame after enabling only
        // records the camera. A camera that really sits at the origin is treated the same way.
        if (this.lastCameraTransform != Vector3.zero)
        {
            Vector3 delta = this.mainCamera.transform.position - this.lastCameraTransform;
            if (this.uvMode)
            {
                // UV mode uses only x, and subtracting a negated value adds it: a camera move of 2
                // with a factor of 0.1 raises the texture offset by 0.2.
                renderer.material.mainTextureOffset -= new Vector2(delta.x * parallaxFactor * -1, 0);

            }
            else
            {
                // Position mode moves on all three axes against the camera: a delta of (2,0,0)
                // with a factor of 0.5 moves the object by -1 in x.
                this.transform.position += (delta * parallaxFactor * -1);
            }
        }
        this.lastCameraTransform = this.mainCamera.transform.position;
    }
}

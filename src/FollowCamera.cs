/*
 * Each frame, keeps this object's x and y equal to the main camera's while its own z stays, and
 * looks the camera up again whenever the reference is missing.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    private Camera mainCamera;
    private Vector3 targetPos = new Vector3();
    public bool lockZ = true;
    public bool lockY = true;
	void Awake()
	{
		// Clears any held direction on the shared GameController, so GameController's Awake must
		// already have set gameControllerInsta.
		GameController.gameControllerInsta.buttonType = enButtonType.NULL;
	}
    void OnEnable()
    {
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
        targetPos.x = this.mainCamera.transform.position.x;
        targetPos.y = this.mainCamera.transform.position.y;
        targetPos.z = this.transform.position.z;
        this.transform.position = targetPos;
    }
}

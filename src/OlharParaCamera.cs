/*
 * Billboard: in each LateUpdate, after the cameras have moved, the object turns to face along the
 * main camera's view direction.
 */
using UnityEngine;

public class OlharParaCamera : MonoBehaviour
{
    private Transform cam;
    private void LateUpdate()
    {
        cam = Camera.main.transform;

        transform.LookAt(transform.position + cam.forward);
    }
}

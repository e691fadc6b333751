/*
 * Mouse-look: the vertical mouse axis tilts this object up and down within plus or minus 90
 * degrees, while the horizontal axis turns the Player transform, so the camera yaws with the body.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float MouseSensitivity = 100f;
    public Transform Player;

    private float xRotation;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void Update()
    {
        float MouseX = Input.GetAxis("Mouse X") * MouseSensitivity * Time.deltaTime;
        float MouseY = Input.GetAxis("Mouse Y") * MouseSensitivity * Time.deltaTime;

        // Subtracted so that moving the mouse up tilts the view upward.
        xRotation -= MouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        Player.Rotate(Vector3.up * MouseX);
    }
}

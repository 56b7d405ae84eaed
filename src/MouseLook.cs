/*
 * Locks and hides the cursor, then each frame applies mouse Y as pitch on this transform and mouse
 * X as yaw on oyuncuGovdesi.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float mouseHassasiyeti = 100f;

    public Transform oyuncuGovdesi;
    private float xRotation = 0f;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseHassasiyeti * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseHassasiyeti * Time.deltaTime;

        xRotation -= mouseY;
        // Pitch stays within ±90 degrees, so the view cannot tip past straight up or straight
        // down.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        oyuncuGovdesi.Rotate(Vector3.up * mouseX);
    }
}

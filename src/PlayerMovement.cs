/*
 * Moves a CharacterController from input relative to the object's facing, sprints with Left Shift,
 * and handles jumping and gravity through the vertical velocity kept in hiz between frames.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovement : MonoBehaviour
{
    [Header("Hareket")]
    public float yavasHiz = 4f;
    public float kosmaHizi = 8f;
    public float ziplamaGucu = 6f;
    public float yerCekimi = -9.81f;

    private CharacterController controller;
    private Vector3 hiz;
    private bool yereDegiyorMu;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        yereDegiyorMu = controller.isGrounded;

        if (yereDegiyorMu && hiz.y < 0)
        {
            // A small negative value is used instead of zero so the controller keeps pressing into
            // the ground and isGrounded stays true.
            hiz.y = -2f;
        }

        float yatay = Input.GetAxis("Horizontal");
        float dikey = Input.GetAxis("Vertical");

        Vector3 hareket = transform.right * yatay + transform.forward * dikey;

        float aktifHiz = Input.GetKey(KeyCode.LeftShift) ? kosmaHizi : yavasHiz;
        controller.Move(hareket * aktifHiz * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Space) && yereDegiyorMu)
        {
            // Takeoff speed comes from v = sqrt(2gh); with ziplamaGucu 6 and yerCekimi -9.81 this
            // is sqrt(117.72), about 10.85 units per second.
            hiz.y = Mathf.Sqrt(ziplamaGucu * -2f * yerCekimi);
        }

        hiz.y += yerCekimi * Time.deltaTime;
        controller.Move(hiz * Time.deltaTime);
    }
}

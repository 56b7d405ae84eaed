/*
 * Moves a CharacterController horizontally using input turned into world space. Holding Left Shift
 * uses kosmaHizi while stamina is above zero, and otherwise yavasHiz. Stamina drains or refills
 * per second within 0..maxStamina and is mirrored to staminaBar each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStamina : MonoBehaviour
{
    [Header("Koşma Ayarları")]
    public float yavasHiz = 5f;
    public float kosmaHizi = 10f;
    public float stamina = 100f;
    public float maxStamina = 100f;
    public float staminaAzalmaHizi = 25f;
    public float staminaDolmaHizi = 15f;

    [Header("UI")]
    public Slider staminaBar;

    private CharacterController controller;
    private Vector3 hareketYonu;
    private float currentSpeed;

    void Start()
    {
        controller = GetComponent<CharacterController>();
        staminaBar.maxValue = maxStamina;
        staminaBar.value = stamina;
    }

    void Update()
    {
        float yatay = Input.GetAxis("Horizontal");
        float dikey = Input.GetAxis("Vertical");
        hareketYonu = new Vector3(yatay, 0, dikey);
        hareketYonu = transform.TransformDirection(hareketYonu);

        // Only the key and the remaining stamina are checked, so holding Shift drains stamina even
        // when there is no movement input.
        if (Input.GetKey(KeyCode.LeftShift) && stamina > 0)
        {
            currentSpeed = kosmaHizi;
            stamina -= staminaAzalmaHizi * Time.deltaTime;
            // At the default rates a full bar empties in 100 / 25 = 4 seconds; after it reaches 0,
            // the next frame falls back to walking speed and refills.
            if (stamina < 0) stamina = 0;
        }
        else
        {
            currentSpeed = yavasHiz;
            // The refill is skipped once stamina is full, and the clamp catches a frame that
            // overshoots: for example, 99 + 15 × 0.1 = 100.5 becomes 100.
            if (stamina < maxStamina)
            {
                stamina += staminaDolmaHizi * Time.deltaTime;
                if (stamina > maxStamina) stamina = maxStamina;
            }
        }

        controller.Move(hareketYonu * currentSpeed * Time.deltaTime);
        staminaBar.value = stamina;
    }
}

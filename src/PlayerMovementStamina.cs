/*
 * Moves a CharacterController horizontally using input turned into world space, and uses kosmaHizi
 * while Left Shift is held and stamina remains. Stamina drains or refills per second within
 * 0..maxStamina and is copied to staminaBar, which must be assigned before Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovementStamina : MonoBehaviour
{
    [Header("Hız Ayarları")]
    public float yavasHiz = 4f;
    public float kosmaHizi = 8f;

    [Header("Stamina Ayarları")]
    public float stamina = 100f;
    public float maxStamina = 100f;
    public float staminaAzalmaHizi = 25f;
    public float staminaDolmaHizi = 15f;

    [Header("UI")]
    public Slider staminaBar;

    private CharacterController controller;
    private Vector3 hareket;
    private float aktifHiz;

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

        hareket = new Vector3(yatay, 0, dikey);
        hareket = transform.TransformDirection(hareket);

        // Sprinting also needs input with a magnitude above 0.1, so holding Shift while standing
        // still refills stamina instead of draining it.
        if (Input.GetKey(KeyCode.LeftShift) && stamina > 0 && hareket.magnitude > 0.1f)
        {
            aktifHiz = kosmaHizi;
            // At the default rates a full 100 lasts 100 / 25 = 4 seconds of sprinting and refills
            // in 100 / 15, about 6.7 seconds.
            stamina -= staminaAzalmaHizi * Time.deltaTime;
            if (stamina < 0) stamina = 0;
        }
        else
        {
            aktifHiz = yavasHiz;
            stamina += staminaDolmaHizi * Time.deltaTime;
            if (stamina > maxStamina) stamina = maxStamina;
        }

        controller.Move(hareket * aktifHiz * Time.deltaTime);
        staminaBar.value = stamina;
    }
}

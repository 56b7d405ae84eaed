/*
 * When E is pressed, casts a ray along the main camera's view and calls EtkilesimYap on the first
 * collider hit within etkilesimMesafesi, if that collider has an IEtklilesebilir component.
 */
using UnityEngine;

public class EtkilesimKontrol : MonoBehaviour
{
    public float etkilesimMesafesi = 3f;
    private Camera kamera;

    void Start()
    {
        kamera = Camera.main;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            Ray ray = new Ray(kamera.transform.position, kamera.transform.forward);
            if (Physics.Raycast(ray, out RaycastHit hit, etkilesimMesafesi))
            {
                // Only the nearest hit is checked, so a closer object without the interface blocks
                // any object behind it.
                IEtklilesebilir etkilesim = hit.collider.GetComponent<IEtklilesebilir>();
                if (etkilesim != null)
                {
                    etkilesim.EtkilesimYap();
                }
            }
        }
    }
}

/*
 * Counts objects tagged SuDamlası at Start and collects each one that enters this object, updating
 * the "Su: collected / total" text. Once all are collected, Update turns the escapePortal collider
 * into a trigger and fades it to 20% alpha. After that, a Player entering this object loads
 * sonrakiSahneAdi.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class SuToplamaVePortal : MonoBehaviour
{
    public TMP_Text suSayaciText;
    public int toplamSu;
    public int toplananSu = 0;
    public string sonrakiSahneAdi = "Bolum2";
    public GameObject escapePortal;

    private Collider portalCollider;
    private Renderer portalRenderer;

    void Start()
    {
        portalCollider = escapePortal.GetComponent<Collider>();
        portalRenderer = escapePortal.GetComponent<Renderer>();

        portalCollider.isTrigger = false;
        portalRenderer.material.color = new Color(1, 1, 1, 1);

        // The total counts only tagged objects present at Start, so with no drops it is 0 and the
        // portal opens on the first Update.
        toplamSu = GameObject.FindGameObjectsWithTag("SuDamlası").Length;
        GuncelleYazi();
    }

    void Update()
    {
        if (toplananSu >= toplamSu)
        {
            portalCollider.isTrigger = true;
            Color renk = portalRenderer.material.color;
            renk.a = 0.2f;
            portalRenderer.material.color = renk;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("SuDamlası"))
        {
            Destroy(other.gameObject);
            toplananSu++;
            GuncelleYazi();
        }

        if (other.CompareTag("Player") && toplananSu >= toplamSu && escapePortal.GetComponent<Collider>().isTrigger)
        {
            SceneManager.LoadScene(sonrakiSahneAdi);
        }
    }

    void GuncelleYazi()
    {
        suSayaciText.text = "Su: " + toplananSu + " / " + toplamSu;
    }
}

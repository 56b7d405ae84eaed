/*
 * Shows the assigned panel when interacted with, then hides it again after gorunmeSuresi seconds
 * using MonoBehaviour.Invoke.
 */
using UnityEngine;

public class ButonEtkilesimi : MonoBehaviour, IEtklilesebilir
{
    public GameObject gorselPanel;
    public float gorunmeSuresi = 2f; // 2 saniye sonra kapanır

    public void EtkilesimYap()
    {
        if (gorselPanel != null)
        {
            gorselPanel.SetActive(true);
            Debug.Log("Resim gösterildi!");

            // 2 saniye sonra paneli kapat
            Invoke(nameof(ResmiKapat), gorunmeSuresi);
        }
    }

    /// <summary>
    /// Runs only through the Invoke that EtkilesimYap schedules.
    /// </summary>
    private void ResmiKapat()
    {
        gorselPanel.SetActive(false);
        Debug.Log("Resim kapatıldı.");
    }
}

/*
 * Sends any collider tagged Player that enters this trigger back to baslangicNoktasi's position
 * and logs the reset.
 */
using UnityEngine;

public class LavaDegerseResetle : MonoBehaviour
{
    public Transform baslangicNoktasi;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            CharacterController cc = other.GetComponent<CharacterController>();
            if (cc != null)
            {
                // A CharacterController can override a direct position change, so it is disabled
                // while the transform is moved and re-enabled afterwards.
                cc.enabled = false;
                other.transform.position = baslangicNoktasi.position;
                cc.enabled = true;
            }
            else
            {
                other.transform.position = baslangicNoktasi.position;
            }

            Debug.Log("Oyuncu lav'a değdi, başa döndü!");
        }
    }
}

/*
 * Loads the scene named by gecilecekSahneIsmi as soon as a collider tagged Player enters this
 * object's trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapePortal : MonoBehaviour
{
    public string gecilecekSahneIsmi = "Bolum2";

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene(gecilecekSahneIsmi);
        }
    }
}

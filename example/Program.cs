// The host's part: builds the level that a scene would hold, then runs its frames with the input
// read from stdin, a line at a time: <frames> [Key ...] [Axis=value ...].
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds a level with the controller named by the first command-line argument, or PlayerMovement
// when there is none, then reads stdin to its end. Each non-empty line replaces all held keys and
// axes, runs that many frames and prints one status line. A key held through a line counts as
// pressed only in its first frame, and not at all if the line before also held it.
var seviye = new Seviye(args.FirstOrDefault() ?? "PlayerMovement");
string satir;
while ((satir = Console.ReadLine()) != null)
{
    var parcalar = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (parcalar.Length == 0) continue;
    Input.heldKeys.Clear();
    Input.axes.Clear();
    foreach (var p in parcalar.Skip(1))
    {
        // A token with exactly one '=' sets an axis, with '_' standing for the space that would
        // split the token, so Mouse_X=-4.5 sets "Mouse X". Any other token must name a KeyCode, or
        // Enum.Parse throws.
        if (p.Split('=') is [var eksen, var deger]) Input.axes[eksen.Replace('_', ' ')] = float.Parse(deger, CultureInfo.InvariantCulture);
        else Input.heldKeys.Add(Enum.Parse<KeyCode>(p));
    }
    // A first token that is not an integer throws and ends the program; zero or a negative count
    // runs no frames but still prints.
    seviye.Calistir(int.Parse(parcalar[0]));
    Console.WriteLine(seviye.Durum());
}

public class Seviye
{
    public GameObject oyuncu, kamera, panel, portal;
    public Slider staminaBar;
    public TMP_Text sayac;

    public Seviye(string kontrolcu)
    {
        // This must come first: loading the scene empties the engine's object list, so anything
        // created before it would be lost.
        SceneManager.LoadScene("Bolum1");
        oyuncu = Nesne(0, 0, 0, "Player");
        oyuncu.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        // staminaBar stays null for PlayerMovement, and Durum then leaves the stamina out.
        if (kontrolcu == "PlayerMovementStamina") oyuncu.AddComponent<PlayerMovementStamina>().staminaBar = staminaBar = Cubuk();
        else if (kontrolcu == "PlayerStamina") oyuncu.AddComponent<PlayerStamina>().staminaBar = staminaBar = Cubuk();
        else oyuncu.AddComponent<PlayerMovement>();
        var su = oyuncu.AddComponent<SuToplamaVePortal>();
        su.suSayaciText = sayac = new GameObject().AddComponent<TMP_Text>();

        kamera = Nesne(0, 0.8f, 0, "MainCamera");
        // Parenting makes the camera follow the player's position and turns, 0.8 above it.
        kamera.transform.parent = oyuncu.transform;
        kamera.AddComponent<Camera>();
        kamera.AddComponent<MouseLook>().oyuncuGovdesi = oyuncu.transform;
        kamera.AddComponent<EtkilesimKontrol>();

        var buton = Nesne(-2, 0.8f, 0);
        buton.AddComponent<Collider>();
        panel = new GameObject();
        panel.SetActive(false);
        buton.AddComponent<ButonEtkilesimi>().gorselPanel = panel;

        var lav = Nesne(4, 0, 0);
        lav.AddComponent<Collider>().isTrigger = true;
        lav.AddComponent<LavaDegerseResetle>().baslangicNoktasi = Nesne(0, 0, 0).transform;

        Nesne(0, 0, 4, "SuDamlası").AddComponent<Collider>().isTrigger = true;
        Nesne(0, 0, 7, "SuDamlası").AddComponent<Collider>().isTrigger = true;

        // The portal at z=10 starts as a solid collider, not a trigger, and the two drops at z=4
        // and z=7 lie on the way to it.
        su.escapePortal = portal = Nesne(0, 0, 10);
        portal.AddComponent<Collider>();
        portal.AddComponent<Renderer>();
        portal.AddComponent<EscapePortal>();
    }

    static GameObject Nesne(float x, float y, float z, string etiket = "Untagged")
    {
        var nesne = new GameObject { tag = etiket };
        nesne.transform.localPosition = new Vector3(x, y, z);
        return nesne;
    }

    static Slider Cubuk() => new GameObject().AddComponent<Slider>();

    public void Calistir(int kare)
    {
        // Each frame is a fixed 0.02 s step, so 50 frames make one second.
        for (int i = 0; i < kare; i++) Engine.Frame(0.02f);
    }

    public string Durum() =>
        $"konum {oyuncu.transform.position} bakış {kamera.transform.forward}"
        + (staminaBar != null ? $" stamina {staminaBar.value:0.0}" : "")
        + $" {sayac.text} panel {(panel.activeSelf ? "açık" : "kapalı")}"
        + $" portal tetikleyici {(portal.GetComponent<Collider>().isTrigger ? "evet" : "hayır")} alfa {portal.GetComponent<Renderer>().material.color.a:0.0}"
        + $" sahne {SceneManager.loadedScene}";
}

/*
 * Each test builds a fresh level, whose constructor reloads the scene and empties the engine. It
 * then drives the level in batches of frames with fixed input and asserts on position, view,
 * stamina, the panel, the water counter and the loaded scene. Input, Cursor and the scene name are
 * static, so they carry over between batches and tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests run one at a time: the stand-in's state is static.
public class OyunTestleri
{
    /// <summary>
    /// Replaces all input for the batch, so a key held in two batches in a row is pressed only
    /// once.
    /// </summary>
    static void Kare(Seviye s, int kare, KeyCode? tus = null, string eksen = null, float deger = 0)
    {
        Input.heldKeys.Clear();
        Input.axes.Clear();
        if (tus != null) Input.heldKeys.Add(tus.Value);
        if (eksen != null) Input.axes[eksen] = deger;
        s.Calistir(kare);
    }

    static Vector3 Konum(Seviye s) => s.oyuncu.transform.position;

    [Fact]
    public void PlayerMovement_YururKosarZiplar()
    {
        var s = new Seviye("PlayerMovement");
        // 50 frames of 0.02 s make one second: walking back must give -4, and a second with
        // LeftShift must reach -12, which is 8 more.
        Kare(s, 50, null, "Vertical", -1);
        Assert.Equal(-4, Konum(s).z, 2);
        Kare(s, 50, KeyCode.LeftShift, "Vertical", -1);
        Assert.Equal(-12, Konum(s).z, 2);
        // Space is held for one frame. 60 frames (1.2 s) later the player must still be above 1, a
        // second press must not lift it, and 100 frames on it must be back at 0.
        Kare(s, 1, KeyCode.Space);
        Kare(s, 59);
        float y = Konum(s).y;
        Assert.True(y > 1);
        Kare(s, 1, KeyCode.Space);
        Assert.True(Konum(s).y < y);
        Kare(s, 100);
        Assert.Equal(0, Konum(s).y);
    }

    [Fact]
    public void MouseLook_GovdeyiDondururKamerayiEger()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        var s = new Seviye("PlayerMovement");
        // 10 frames of -4.5 on Mouse X must turn the body to face -x.
        Kare(s, 10, null, "Mouse X", -4.5f);
        Assert.Equal(-1, s.oyuncu.transform.forward.x, 3);
        Kare(s, 50, null, "Mouse Y", 10);
        Assert.Equal(-1, s.oyuncu.transform.forward.x, 3);
        Assert.Equal(1, s.kamera.transform.forward.y, 3);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void PlayerMovementStamina_KosarkenAzalirDururkenDolar()
    {
        var s = new Seviye("PlayerMovementStamina");
        var k = s.oyuncu.GetComponent<PlayerMovementStamina>();
        Kare(s, 50, KeyCode.LeftShift, "Vertical", -1);
        Assert.Equal(-8, Konum(s).z, 2);
        // One second of sprinting takes 25 from the bar. The next second, with shift held but no
        // movement, must restore 15.
        Assert.Equal(75, s.staminaBar.value, 2);
        Kare(s, 50, KeyCode.LeftShift);
        Assert.Equal(90, k.stamina, 2);
        Kare(s, 100);
        Assert.Equal(100, k.stamina);
        k.staminaAzalmaHizi = 30;
        // At 30 per second, 167 frames (3.34 s) would drain 100.2, so this checks that stamina
        // stops at 0.
        Kare(s, 167, KeyCode.LeftShift, "Vertical", -1);
        Assert.Equal(0, k.stamina);
    }

    [Fact]
    public void PlayerStamina_DururkenDeAzalir()
    {
        var s = new Seviye("PlayerStamina");
        Kare(s, 50, KeyCode.LeftShift);
        Assert.Equal(75, s.staminaBar.value, 2);
    }

    [Fact]
    public void Buton_BakilincaPaneliGosterir()
    {
        var s = new Seviye("PlayerMovement");
        Kare(s, 1, KeyCode.E);
        Assert.False(s.panel.activeSelf);
        Kare(s, 10, null, "Mouse X", -4.5f);
        Kare(s, 1, KeyCode.E);
        Assert.True(s.panel.activeSelf);
        Kare(s, 95);
        Assert.True(s.panel.activeSelf);
        Kare(s, 10);
        Assert.False(s.panel.activeSelf);
        // The button's box starts 1.5 from the camera (at x=-2 and 1 wide), so a reach of 1 cannot
        // hit it.
        s.kamera.GetComponent<EtkilesimKontrol>().etkilesimMesafesi = 1;
        Kare(s, 1, KeyCode.E);
        Assert.False(s.panel.activeSelf);
    }

    [Fact]
    public void Lav_BasaDondurur()
    {
        var s = new Seviye("PlayerMovement");
        // The boxes overlap once the player's x passes 3 (the lava is at 4 and both are 1 wide),
        // so an x still within 0 to 3 means the player was sent back.
        Kare(s, 50, null, "Horizontal", 1);
        Assert.InRange(Konum(s).x, 0, 3);
        Assert.True(s.oyuncu.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void SuToplama_PortaliAcarVeBolum2Yuklenir()
    {
        var s = new Seviye("PlayerMovement");
        var portal = s.portal.GetComponent<Collider>();
        var malzeme = s.portal.GetComponent<Renderer>().material;
        // The drops at z=4 and z=7 are met in the first and second seconds. The portal's box
        // overlaps only past z=9, which is why a third second is needed.
        Kare(s, 50, null, "Vertical", 1);
        Assert.Equal("Su: 1 / 2", s.sayac.text);
        Assert.False(portal.isTrigger);
        Assert.Equal(1, malzeme.color.a);
        Kare(s, 50, null, "Vertical", 1);
        Assert.Equal("Su: 2 / 2", s.sayac.text);
        Assert.True(portal.isTrigger);
        Assert.Equal(0.2f, malzeme.color.a);
        Assert.Equal("Bolum1", SceneManager.loadedScene);
        Kare(s, 50, null, "Vertical", 1);
        Assert.Equal("Bolum2", SceneManager.loadedScene);
    }

    [Fact]
    public void EscapePortal_YalnizOyuncuIcinYukler()
    {
        var s = new Seviye("PlayerMovement");
        Kare(s, 1);
        s.portal.GetComponent<Collider>().isTrigger = true;
        foreach (var etiket in new[] { "Untagged", "Player" })
        {
            // Both objects stay in the engine, and only the Player-tagged one, added second, may
            // load Bolum2.
            var nesne = new GameObject { tag = etiket };
            nesne.AddComponent<Collider>();
            nesne.transform.position = s.portal.transform.position;
            Assert.Equal("Bolum1", SceneManager.loadedScene);
            Kare(s, 1);
        }
        Assert.Equal("Bolum2", SceneManager.loadedScene);
    }
}

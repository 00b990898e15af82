/*
 * Checks the level logic of the Nivel scene: vases clearing obstacles, warps, defeat at zero
 * lives, menu buttons, the pause menu, the HUD, camera following, rotating pickups and the gizmo
 * of a moving platform's path. Changes of scene caused by the player, a button or the pause menu
 * are checked after one call to Frames. The pause test relies on the base constructor clearing the
 * static Pausa flag, because a static field keeps its value from one scene and test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NivelTests : Escena
{
    public NivelTests() : base("Nivel")
    {
    }

    [Fact]
    public void CadaVasijaQuitaSoloSuObstaculo()
    {
        ControlNivel c = Obj("ControlNivel").GetComponent<ControlNivel>();
        GameObject[] obstaculos = { c.obstaculo1, c.obstaculo2, c.obstaculo3, c.obstaculo4, c.obstaculo5 };
        string[] vasijas = { "VasijaHuo Variant", "VasijaXueDi", "VasijaTeiwan", "VasijaHehua", "VasijaLong" };
        Frames(1);
        // After the i-th vase is added and one frame runs, obstacles up to index i must be gone
        // and the later ones must remain; the bool cast uses Unity's check for destroyed objects.
        // With i equal to 1, obstacles 0 and 1 are gone and 2 to 4 remain.
        for (int i = 0; i < 5; i++)
        {
            Jugador.Inventario.Add(vasijas[i]);
            Frames(1);
            for (int j = 0; j < 5; j++)
                Assert.Equal(j > i, (bool)obstaculos[j]);
        }
    }

    [Fact]
    public void LosWarpsLlevanASuEscenaYSinVidasSePierde()
    {
        // At x 118 the player touches the warp to Final, which must hold one boss; at x -9 the
        // warp leads to Utakata.
        Poner("Jugador", 118, 0.5f);
        Frames(1);
        Assert.Equal("Final", Engine.scene);
        Assert.Equal(1, Contar("Boss"));

        Escenas.Iniciar("Nivel");
        Poner("Jugador", -9, 0.5f);
        Frames(1);
        Assert.Equal("Utakata", Engine.scene);

        Escenas.Iniciar("Nivel");
        Frames(1);
        // Setting Vidas to 0 must send the game to Perder after one frame.
        Jugador.Vidas = 0;
        Frames(1);
        Assert.Equal("Perder", Engine.scene);
    }

    [Fact]
    public void LosBotonesCarganLaEscenaNombradaOSalen()
    {
        // The component sits on a new bare object, so it needs nothing from the scene; Salida sets
        // the engine's quit flag.
        CrotrolDeEcena botones = new GameObject("Botones").AddComponent<CrotrolDeEcena>();
        botones.Salida();
        Assert.True(Engine.quit);
        botones.CambioDeEcena("Ganar");
        Frames(1);
        Assert.Equal("Ganar", Engine.scene);
    }

    [Fact]
    public void EscapePausaElTiempoYVolverLoReanuda()
    {
        Frames(50);
        GameObject panel = Obj("PanelPausa");
        MenuPausa menu = Obj("MenuPausa").GetComponent<MenuPausa>();
        // While paused, the time scale is 0, so eleven frames of right input and a click neither
        // move the player nor spawn a shuriken.
        Frames(1, 0, KeyCode.Escape);
        Assert.True(panel.activeSelf && MenuPausa.Pausa);
        Assert.Equal(0, Time.timeScale);
        Vector3 antes = Obj("Jugador").transform.position;
        Frames(10, 1);
        Frames(1, 0, KeyCode.Mouse0);
        Assert.Equal(antes.x, Obj("Jugador").transform.position.x);
        Assert.Equal(0, Contar("Shuriken"));
        Frames(1, 0, KeyCode.Escape);
        Assert.False(panel.activeSelf || MenuPausa.Pausa);
        Assert.Equal(1, Time.timeScale);

        Frames(1);
        Frames(1, 0, KeyCode.Escape);
        // Volver, called while paused, must undo the pause just as a second Escape does.
        menu.Volver();
        Assert.False(panel.activeSelf || MenuPausa.Pausa);
        Assert.Equal(1, Time.timeScale);

        Frames(1, 0, KeyCode.Escape);
        // Leaving through Menu must also restore a time scale of 1 and clear Pausa, since both are
        // global and would otherwise carry into Ganar.
        menu.Menu("Ganar");
        Frames(1);
        Assert.Equal("Ganar", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        Assert.False(MenuPausa.Pausa);
    }

    [Fact]
    public void ElHudEscribeVidasYMunicion()
    {
        // The HUD, reached through Escenas.hud, prefixes each count with x, so 7 lives read x7
        // after one frame.
        Jugador.Vidas = 7;
        Jugador.Municion = 9;
        Frames(1);
        Assert.Equal("x7", Escenas.hud.VidaNumero.text);
        Assert.Equal("x9", Escenas.hud.muniNumero.text);
    }

    [Fact]
    public void LasCamarasSiguenAlJugadorDentroDeSusLimites()
    {
        Transform camara = Obj("Camara").transform;
        // Within 100 frames the camera reaches x 25, to within 0.1, at z -10; with the player at x
        // -5 it stops at its left limit of 0.
        Poner("Jugador", 25, 0.1f);
        Frames(100);
        Assert.Equal(25, camara.position.x, 1);
        Assert.Equal(-10, camara.position.z);
        Poner("Jugador", -5, 0.1f);
        Frames(100);
        Assert.Equal(0, camara.position.x);

        // In Final the camera must sit exactly on the player, keeping z at -10.
        Escenas.Iniciar("Final");
        Frames(60);
        Vector3 jugador = Obj("Jugador").transform.position;
        Assert.Equal(new Vector3(jugador.x, jugador.y, -10), Obj("Camara").transform.position);
    }

    [Fact]
    public void LosObjetosGiranCadaPaso()
    {
        // Vida turned to 6 degrees on y after three frames means 2 degrees per frame.
        Frames(3);
        Assert.Equal(6, Obj("Vida").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void ElCaminoSeDibujaSoloConSusDosExtremos()
    {
        GameObject movil = Obj("PlataformaMovil");
        DrawSceneLine linea = movil.GetComponent<DrawSceneLine>();
        // The gizmo draws one cyan line between from and to and two spheres; with to null, nothing
        // is drawn at all.
        movil.SendMessage("OnDrawGizmosSelected");
        Assert.Equal(new[] { "line", "sphere", "sphere" }, Gizmos.drawn.Select(d => d.shape));
        Assert.All(Gizmos.drawn, d => Assert.Equal(Color.cyan, d.color));
        Assert.Equal((linea.from.position, linea.to.position), (Gizmos.drawn[0].from, Gizmos.drawn[0].to));
        Gizmos.drawn.Clear();
        linea.to = null;
        movil.SendMessage("OnDrawGizmosSelected");
        Assert.Empty(Gizmos.drawn);
    }
}

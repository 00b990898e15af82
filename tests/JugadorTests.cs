/*
 * Checks the player in the Nivel scene: running, turning and sprinting, jumps from the ground and
 * off a wall, throwing shurikens, dodging, knockback, pickups, damage, and the return to the
 * origin when off screen. The constructor runs 50 idle frames so the player is standing before any
 * test starts. Held input goes through Frames one frame at a time, and Poner drops the player or
 * an item at the scene coordinates where each check expects a wall, free space or the enemy.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class JugadorTests : Escena
{
    public JugadorTests() : base("Nivel")
    {
        Frames(50);
    }

    [Fact]
    public void CorreGiraYEsprintaHastaMaxSpeed()
    {
        Player_Controler p = Jugador;
        Rigidbody2D rb = Cuerpo("Jugador");
        Assert.True(p.Grounded);
        // Ten frames of right input move the player past x 0.1 facing right; a single frame of
        // left input flips the scale to -1 at once.
        Frames(10, 1);
        Assert.True(p.transform.position.x > 0.1f);
        Assert.Equal(1, p.transform.localScale.x);
        Frames(1, -1);
        Assert.Equal(-1, p.transform.localScale.x);

        // Twenty frames of shift plus right must reach exactly MaxSpeed; on the next frame without
        // input sprint is off and the speed is MaxSpeed times 0.9, so a MaxSpeed of 10 would leave
        // 9.
        Frames(20, 1, KeyCode.LeftShift);
        Assert.True(p.sprint);
        Assert.Equal(p.MaxSpeed, rb.velocity.x);
        Frames(1);
        Assert.False(p.sprint);
        Assert.Equal(p.MaxSpeed * 0.9f, rb.velocity.x, 3);
    }

    [Fact]
    public void SaltaDesdeElSueloLaParedYElTecho()
    {
        Player_Controler p = Jugador;
        Rigidbody2D rb = Cuerpo("Jugador");
        Frames(1, 0, KeyCode.Space, KeyCode.LeftShift);
        Assert.True(rb.velocity.y > 6);
        Frames(2);
        Assert.False(p.Grounded);
        Assert.True(p.sprint);
        // Space pressed again in the air must leave the upward speed lower than before.
        float vy = rb.velocity.y;
        Frames(1, 0, KeyCode.Space);
        Assert.True(rb.velocity.y < vy);

        // At x -9.5 the player is against a wall: pushing left sets Rebote, and a jump then sends
        // the player up and to the right, facing right.
        Poner("Jugador", -9.5f, 3);
        Frames(1, -1);
        Assert.True(p.Rebote);
        Frames(1, 0, KeyCode.Space);
        Assert.True(rb.velocity.x > 0 && rb.velocity.y > 6);
        Assert.Equal(1, p.transform.localScale.x);

        Escenas.Iniciar("Final");
        Frames(50);
        Assert.True(Jugador.Grounded);
    }

    [Fact]
    public void LanzaShurikensHaciaDondeMiraMientrasHayMunicion()
    {
        Player_Controler p = Jugador;
        // At x 115 one click takes Municion from 5 to 4 and the shuriken leaves with x velocity
        // 10; 30 frames later it is no longer simulated.
        Poner("Jugador", 115, 0.1f);
        Frames(1, 0, KeyCode.Mouse0);
        Assert.Equal(4, p.Municion);
        Frames(1);
        Rigidbody2D shuriken = Cuerpo("Shuriken");
        Assert.Equal(10, shuriken.velocity.x);
        Frames(30);
        Assert.False(shuriken.simulated);

        // Turning left first makes the next shuriken fly at -10; FindLast picks it over the one
        // that has already stopped.
        Frames(1, -1);
        Frames(1, 0, KeyCode.Mouse0);
        Frames(1);
        Assert.Equal(-10, Engine.objects.FindLast(o => o.name == "Shuriken").GetComponent<Rigidbody2D>().velocity.x);

        p.Municion = 0;
        Frames(1, 0, KeyCode.Mouse0);
        Assert.Equal(2, Contar("Shuriken"));
        Assert.Equal(0, p.Municion);
    }

    [Fact]
    public void EsquivaMedioSegundoYEsperaTresParaRepetir()
    {
        Player_Controler p = Jugador;
        SpriteRenderer spr = p.GetComponent<SpriteRenderer>();
        Frames(1, 0, KeyCode.LeftAlt);
        Assert.True(p.Esquivar);
        Assert.Equal(Color.clear, spr.color);
        Assert.Equal(1, Contar("Humo"));
        // Dodge timing follows real time, so the test sleeps: after 0.6 s the dodge has ended, an
        // immediate retry is refused, and after 3.1 s more it works again.
        Thread.Sleep(600);
        Frames(1);
        Assert.False(p.Esquivar);
        Assert.Equal(Color.white, spr.color);
        Frames(1, 0, KeyCode.LeftAlt);
        Assert.False(p.Esquivar);
        Thread.Sleep(3100);
        Frames(1);
        Frames(1, 0, KeyCode.LeftAlt);
        Assert.True(p.Esquivar);
    }

    [Fact]
    public void RetrocedeSinControlYRebotaSobreUnEnemigo()
    {
        Player_Controler p = Jugador;
        Rigidbody2D rb = Cuerpo("Jugador");
        Poner("Jugador", 70, 0.1f);
        Frames(1, -1);
        // Knockback from one unit to the left pushes right and up even with left held, and tints
        // the sprite red.
        p.EnemyKnockBack(p.transform.position.x - 1);
        Frames(1, -1);
        Assert.True(rb.velocity.x > 0 && rb.velocity.y > 0);
        Assert.Equal(Color.red, p.GetComponent<SpriteRenderer>().color);
        // For 30 frames, right input does not turn the player, who still faces -1; ten frames
        // later control and the white color are back.
        Frames(30, 1);
        Assert.Equal(-1, p.transform.localScale.x);
        Frames(10, 1);
        Assert.Equal(1, p.transform.localScale.x);
        Assert.Equal(Color.white, p.GetComponent<SpriteRenderer>().color);

        Frames(60);
        p.EnemyJump();
        Frames(1);
        Assert.True(rb.velocity.y > 6);
    }

    [Fact]
    public void RecogeObjetosYPierdeVidasSalvoInvulnerableOEsquivando()
    {
        Player_Controler p = Jugador;
        foreach (string objeto in new[] { "VasijaHuo Variant", "Vida", "Municion" })
        {
            // Each item half a unit ahead at foot height is taken in one frame: the vase goes into
            // Inventario, Vida takes lives from 3 to 4, and Municion brings ammo to 10.
            Poner(objeto, p.transform.position.x + 0.5f, -0.25f);
            Frames(1);
            Assert.Equal(0, Contar(objeto));
        }
        Assert.Equal(new[] { "VasijaHuo Variant" }, p.Inventario);
        Assert.Equal(4, p.Vidas);
        Assert.Equal(10, p.Municion);

        // The first hit costs a life and a second one right after does not; after 150 frames a
        // dodging player is still spared, while a plain hit drops Vidas to 2.
        Golpe();
        Assert.Equal(3, p.Vidas);
        Golpe();
        Assert.Equal(3, p.Vidas);
        Frames(150);
        p.Esquivar = true;
        Golpe();
        Assert.Equal(3, p.Vidas);
        p.Esquivar = false;
        Golpe();
        Assert.Equal(2, p.Vidas);
    }

    // The patrolling enemy is brought against the player's feet for one frame.
    static void Golpe()
    {
        Poner("Enemigo", Obj("Jugador").transform.position.x + 0.9f, 0.1f);
        Frames(1);
        // Sending the enemy back to x 11 keeps it from touching the player on later frames.
        Poner("Enemigo", 11, 0);
        Frames(1);
    }

    [Fact]
    public void FueraDeLaVistaVuelveAlOrigen()
    {
        Poner("Jugador", 50, 3);
        // The message is sent directly, and the player must be at the origin at once, with no
        // frame stepped.
        Obj("Jugador").SendMessage("OnBecameInvisible");
        Assert.Equal(Vector3.zero, Obj("Jugador").transform.position);
    }
}

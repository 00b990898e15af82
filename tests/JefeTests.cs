/*
 * Steps the Final scene frame by frame and checks the boss: how its health bar scales, its descent
 * and intro, an attack, shuriken damage, its death leading to the Ganar scene, the generators that
 * follow its phases, and the fire it drops. The boss component is looked up once, right after the
 * base constructor starts the scene and before any frame runs, so each test acts on and reads the
 * same BossLogic.
 */
using UnityEngine;
using Xunit;

public class JefeTests : Escena
{
    readonly BossLogic boss;

    public JefeTests() : base("Final")
    {
        boss = Obj("Boss").GetComponent<BossLogic>();
    }

    [Fact]
    public void LaBarraDelJefeEscalaEntreCeroYLlena()
    {
        Frames(1);
        BarraVidaBoss barra = Obj("BarraVidaBoss").GetComponent<BarraVidaBoss>();
        Transform imagen = barra.VidaBarra.transform;
        // Daño(5) leaving exactly half the bar means a full bar is 10 points; the negative and
        // oversized hits then check that the scale is held at 1 and at 0.
        barra.Daño(5);
        Assert.Equal(0.5f, imagen.localScale.x, 3);
        barra.Daño(-20);
        Assert.Equal(1, imagen.localScale.x);
        barra.Daño(30);
        Assert.Equal(0, imagen.localScale.x);
    }

    [Fact]
    public void ElJefeDesciendeAtacaRecibeShurikensYAlMorirLlevaAGanar()
    {
        Animator anim = boss.GetComponent<Animator>();
        AudioSource voz = boss.GetComponent<AudioSource>();
        Frames(100);
        Assert.InRange(Obj("BossPadre").transform.position.y, 6, 9);
        Assert.False(boss.GetComponent<BoxCollider2D>().enabled);
        // After 410 frames in all, the collider has stayed off through the descent and is on only
        // once terminoIntro is set.
        Frames(310);
        Assert.True(boss.terminoIntro && boss.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("Boss_idle", anim.state);

        // A high rest time is set so that the attack is expected within five frames.
        boss.tiempoDescanso = 9;
        Frames(5);
        Assert.True(boss.ataque);
        Assert.Equal("Boss_attack", anim.state);
        Assert.Equal(boss.vozAtaque, voz.clip);
        Assert.True(Contar("Fuego") > 0);

        // The shuriken is placed 1.1 units left of the boss so it hits within two frames: vida
        // goes from 10 to 9, the bar to 0.9, and the shuriken is gone.
        Object.Instantiate(Jugador.ShurikenPrefab, boss.transform.position + new Vector3(-1.1f, 0, 0), new Quaternion());
        Frames(2);
        Assert.Equal(9, boss.vida);
        Assert.Equal(0.9f, boss.barraVida.GetComponent<BarraVidaBoss>().VidaBarra.transform.localScale.x, 3);
        Assert.Equal(0, Contar("Shuriken"));

        // Zero health is not yet death; only a value below zero switches to Boss_Final, plays the
        // death voice and disables the player.
        boss.vida = 0;
        Frames(1);
        Assert.NotEqual("Boss_Final", anim.state);
        boss.vida = -1;
        Frames(2);
        Assert.Equal("Boss_Final", anim.state);
        Assert.Equal(boss.vozMuerte, voz.clip);
        Assert.False(Jugador.enabled);
        Frames(340);
        Assert.Equal("Final", Engine.scene);
        Frames(15);
        Assert.Equal("Ganar", Engine.scene);
    }

    [Fact]
    public void LosGeneradoresSiguenLasFasesDelJefe()
    {
        // With BossLogic disabled, the test sets terminoIntro, ataque and terminoE1 itself, so the
        // generators see only these flags.
        boss.enabled = false;
        boss.terminoIntro = true;
        Frames(5);
        Assert.Equal(1, Contar("Bloque"));
        boss.ataque = true;
        Frames(1);
        boss.ataque = false;
        Frames(1);
        Assert.Equal(2, Contar("Bloque"));
        Frames(160);
        Assert.Equal(0, Contar("Bloque"));

        boss.terminoE1 = true;
        boss.ataque = true;
        Frames(200);
        Assert.Equal(0, Contar("Flecha"));
        boss.ataque = false;
        // No arrow appears while ataque is on, and the first one comes between 148 and 151 frames
        // after it is cleared.
        Frames(148);
        Assert.Equal(0, Contar("Flecha"));
        Frames(3);
        Assert.Equal(1, Contar("Flecha"));
    }

    [Fact]
    public void ElFuegoBajaQuitaUnaVidaYSeApagaEnElTecho()
    {
        Frames(50);
        Player_Controler p = Jugador;
        // Fire spawned 1.5 units above the player is expected to fall, flipped on y, and to take
        // Vidas from 3 to 2.
        Object.Instantiate(boss.Fuego, p.transform.position + new Vector3(0, 1.5f, 0), new Quaternion());
        Frames(2);
        GameObject fuego = Obj("Fuego");
        Assert.True(fuego.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.Equal(-1, fuego.transform.localScale.y);
        Frames(20);
        Assert.Equal(0, Contar("Fuego"));
        Assert.Equal(2, p.Vidas);

        // Fire far from the player, at x 5, must be gone within 30 frames without costing a life.
        Object.Instantiate(boss.Fuego, new Vector3(5, 1, 0), new Quaternion());
        Frames(30);
        Assert.Equal(0, Contar("Fuego"));
        Assert.Equal(2, p.Vidas);
    }
}

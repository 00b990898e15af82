/*
 * Checks the traps of the Nivel scene: the arrow launcher and its arrows, the spear, the moving
 * and falling platforms, and the patrolling enemy. The constructor runs 50 frames so the player is
 * standing before each test. Loose arrows are made from the launcher's Proyectil prefab, so when
 * the arrow-damage test turns the prefab's collider into a trigger, every arrow it makes after
 * that point is a trigger too.
 */
using UnityEngine;
using Xunit;

public class TrampasTests : Escena
{
    public TrampasTests() : base("Nivel")
    {
        Frames(50);
    }

    [Fact]
    public void ElLanzaflechasDisparaCadaTiempoYMasRapidoEnDoble()
    {
        // The first arrow appears 174 to 176 frames after the scene starts; with DisparoDoble on
        // and velocidad 2, a second one follows within 76 frames.
        Frames(124);
        Assert.Equal(0, Contar("Flecha"));
        Frames(2);
        Assert.Equal(1, Contar("Flecha"));
        SpawnFlechas s = Obj("SpawnFlechas").GetComponent<SpawnFlechas>();
        s.DisparoDoble = true;
        s.velocidad = 2;
        Frames(76);
        Assert.Equal(2, Contar("Flecha"));
    }

    [Fact]
    public void LaFlechaAvanzaConstanteYSeQuedaEnLaPared()
    {
        GameObject prefab = Obj("SpawnFlechas").GetComponent<SpawnFlechas>().Proyectil;
        Object.Instantiate(prefab, new Vector3(117, 3, 0), new Quaternion());
        Frames(1);
        Transform flecha = Obj("Flecha").transform;
        float x = flecha.position.x;
        Frames(1);
        // Two consecutive per-frame steps must match to four decimals, so the arrow moves at a
        // constant speed.
        float paso = flecha.position.x - x;
        Frames(1);
        Assert.Equal(paso, flecha.position.x - x - paso, 4);
        // Fired at x 117, y 3, the arrow hits a wall within 30 frames, stops being simulated but
        // stays, and is gone 25 frames later.
        Frames(30);
        Assert.False(flecha.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(1, Contar("Flecha"));
        Frames(25);
        Assert.Equal(0, Contar("Flecha"));
    }

    [Fact]
    public void LaFlechaQuitaVidaSoloComoDisparadorYAtraviesaAlQueEsquiva()
    {
        Player_Controler p = Jugador;
        GameObject prefab = Obj("SpawnFlechas").GetComponent<SpawnFlechas>().Proyectil;
        // Fired from x -2, the arrow reaches the player and disappears, yet Vidas stays at 3 while
        // its collider is not a trigger.
        Object.Instantiate(prefab, new Vector3(-2, 0.1f, 0), new Quaternion());
        Frames(20);
        Assert.Equal(0, Contar("Flecha"));
        Assert.Equal(3, p.Vidas);

        // A dodging player lets the arrow through: 24 frames later it is to the player's right and
        // no life has been lost.
        p.Esquivar = true;
        Object.Instantiate(prefab, new Vector3(-2, 0.1f, 0), new Quaternion());
        Frames(24);
        Assert.True(Obj("Flecha").transform.position.x > p.transform.position.x);
        Assert.Equal(3, p.Vidas);
        Frames(20);
        Assert.Equal(0, Contar("Flecha"));

        p.Esquivar = false;
        // Once the prefab's collider is a trigger, the next arrow takes Vidas from 3 to 2.
        prefab.GetComponent<BoxCollider2D>().isTrigger = true;
        Object.Instantiate(prefab, new Vector3(-2, 0.1f, 0), new Quaternion());
        Frames(20);
        Assert.Equal(0, Contar("Flecha"));
        Assert.Equal(2, p.Vidas);
    }

    [Fact]
    public void LaLanzaSubeHastaSuMaximoAlTocarlaYVuelve()
    {
        Transform lanza = Obj("Lanza").transform;
        // Steps of 0.14 don't land on the end point 2 units up.
        lanza.GetComponent<LanzaTrap>().VelMovimiento = 7;
        // One frame at x 80 touches the spear, then the player moves to x 75 so that the rise is
        // watched without further contact.
        Poner("Jugador", 80, 0.6f);
        Frames(1);
        Poner("Jugador", 75, 0.1f);
        float alto = lanza.position.y;
        for (int i = 0; i < 20; i++)
        {
            Frames(1);
            // Using the running maximum as the lower bound keeps the highest y reached: the spear
            // peaks at 1.5, two units above its rest at -0.5, and is back there 20 frames later.
            alto = Mathf.Clamp(lanza.position.y, alto, 99);
        }
        Assert.Equal(1.5f, alto, 3);
        Frames(20);
        Assert.Equal(-0.5f, lanza.position.y, 3);
    }

    [Fact]
    public void LaPlataformaMovilVaYVieneLlevandoAlJugador()
    {
        Transform plataforma = Obj("PlataformaMovil").transform;
        Assert.Equal(88, plataforma.position.x, 3);
        // Standing on the platform at x 88, the player is parented to it within 25 frames and
        // carried to x 89; 100 frames later the platform has reached x 91.
        Poner("Jugador", 88, 1.85f);
        Frames(25);
        Assert.Equal(plataforma, Obj("Jugador").transform.parent);
        Assert.True(Jugador.Grounded);
        Assert.Equal(89, Obj("Jugador").transform.position.x, 1);
        Frames(100);
        Assert.Equal(91, plataforma.position.x, 3);
    }

    [Fact]
    public void LaPlataformaCaeTrasElRetrasoYVuelveASuSitio()
    {
        GameObject plataforma = Obj("PlataformaCayendo");
        Rigidbody2D rb = plataforma.GetComponent<Rigidbody2D>();
        // At x 98 the platform stays kinematic for 45 frames; by frame 75 it is falling as a
        // trigger below y 1 and no longer holds the player, and 250 frames later it is back at
        // (98, 1, 0) and kinematic again.
        Poner("Jugador", 98, 1.85f);
        Frames(45);
        Assert.True(rb.isKinematic);
        Frames(30);
        Assert.False(rb.isKinematic);
        Assert.True(plataforma.GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(plataforma.transform.position.y < 1);
        Assert.Null(Obj("Jugador").transform.parent);
        Frames(250);
        Assert.Equal(new Vector3(98, 1, 0), plataforma.transform.position);
        Assert.True(rb.isKinematic);
    }

    [Fact]
    public void ElEnemigoGiraEnLaParedYCaeConUnShuriken()
    {
        EnemyController e = Obj("Enemigo").GetComponent<EnemyController>();
        // Placed at x 12.9 walking right, the enemy meets a wall within 10 frames, reverses Speed
        // and turns to face -1.
        Poner("Enemigo", 12.9f, 0);
        e.Speed = 1;
        Frames(10);
        Assert.True(e.Speed < 0);
        Assert.Equal(-1, e.transform.localScale.x);
        Assert.True(e.transform.position.x < 12.9f);

        // A shuriken spawned at the enemy's own position removes both of them within two frames.
        Object.Instantiate(Jugador.ShurikenPrefab, e.transform.position, new Quaternion());
        Frames(2);
        Assert.Equal(0, Contar("Enemigo") + Contar("Shuriken"));
    }
}

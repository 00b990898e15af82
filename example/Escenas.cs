/*
 * Builds the two playable scenes in code when the engine asks for one: Iniciar hands Construir to
 * the engine as its scene builder, and Construir picks the scene by name. Each scene is put
 * together from small helpers that make tagged box colliders, bodies and bare markers at world
 * positions and parent them. The gameplay scripts are then added and wired through their public
 * fields. Templates for spawned objects are taken out of the scene as prefabs, and the HUD of the
 * last built scene is kept for the host to read.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the scenes that the scripts load, with the objects, tags, names
/// and inspector values that a scene file would hold. Plain boxes, no art.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Replaced on every scene build, since Jugador makes a new HUD each time; the host's Estado
    /// reads its two texts after every input line.
    /// </summary>
    public static MostrarVida hud;

    /// <summary>
    /// The builder has to be set before Engine.Start, because Start loads the scene right away and
    /// Load calls buildScene; set later, the first scene would come up empty.
    /// </summary>
    public static void Iniciar(string nombre)
    {
        Engine.buildScene = Construir;
        Engine.Start(nombre);
    }

    /// <summary>
    /// Only these two names have content, as Construir builds nothing for any other; the host loop
    /// stops as soon as the engine's current scene has another name, for instance after
    /// SceneManager.LoadScene switches to one.
    /// </summary>
    public static bool Construida(string nombre) => nombre == "Nivel" || nombre == "Final";

    static void Construir(string nombre)
    {
        if (nombre == "Nivel")
            Nivel();
        else if (nombre == "Final")
            Final();
    }

    /// <summary>
    /// The collider is centred on the position and spans the full width and height, so a box 1 high
    /// at y -1 covers y -1.5 to -0.5; disparador makes it a trigger.
    /// </summary>
    static GameObject Caja(string nombre, string tag, float x, float y, float ancho, float alto, bool disparador = false)
    {
        GameObject g = new GameObject(nombre) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        BoxCollider2D c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(ancho, alto);
        c.isTrigger = disparador;
        return g;
    }

    static void Cuerpo(GameObject g, float gravedad, bool cinematico = false, float masa = 1)
    {
        Rigidbody2D r = g.AddComponent<Rigidbody2D>();
        r.gravityScale = gravedad;
        r.isKinematic = cinematico;
        r.mass = masa;
    }

    /// <summary>
    /// The stub's parent setter keeps world positions, so children are placed in world coordinates
    /// and then follow each move of the parent by the same amount.
    /// </summary>
    static GameObject Hijo(GameObject padre, GameObject hijo)
    {
        hijo.transform.parent = padre.transform;
        return hijo;
    }

    static GameObject Punto(string nombre, float x, float y)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// With -10 and 120 the floor is centred at x 55 and is 130 wide, with its top at y -0.5; each
    /// wall is 1 wide and centred half a unit outside, so its inner face is exactly at izquierda or
    /// derecha, and it spans y -1 to 11.
    /// </summary>
    static void Paredes(float izquierda, float derecha, string suelo)
    {
        Caja("Suelo", suelo, (izquierda + derecha) / 2, -1, derecha - izquierda, 1);
        Caja("ParedIzquierda", "Pared", izquierda - 0.5f, 5, 1, 12);
        Caja("ParedDerecha", "Pared", derecha + 0.5f, 5, 1, 12);
    }

    // The player with its ground check at its feet, the shuriken it throws and the HUD.
    static GameObject Jugador(float x, float y)
    {
        GameObject g = Caja("Jugador", "Player", x, y, 1, 1);
        Cuerpo(g, 1);
        g.AddComponent<Animator>();
        g.AddComponent<SpriteRenderer>();
        // The ground check spans y - 0.6 to y - 0.2, reaching 0.1 below the player's box; with no
        // body of its own it shares the player's, so the physics never pairs it with the player's
        // collider.
        GameObject pies = Hijo(g, Caja("CheckGround", "Untagged", x, y - 0.4f, 1, 0.4f));
        pies.AddComponent<Animator>();
        pies.AddComponent<SpriteRenderer>();
        pies.AddComponent<Check_Ground>();

        // As a prefab this template is never run, moved or collided; Instantiate clones its
        // components, so copies start with these values.
        GameObject shuriken = Engine.Prefab(Caja("Shuriken", "Shuriken", 0, 0, 0.3f, 0.3f));
        Cuerpo(shuriken, 0);
        ShurikenLogic s = shuriken.AddComponent<ShurikenLogic>();
        s.VelShuriken = 10;
        s.Alcance = 2;

        Player_Controler p = g.AddComponent<Player_Controler>();
        p.MaxSpeed = 5;
        p.Vidas = 3;
        p.Municion = 5;
        p.ShotSpawn = Hijo(g, Punto("ShotSpawn", x + 0.6f, y)).transform;
        p.ShurikenPrefab = shuriken;
        p.particulaHumo = Engine.Prefab(new GameObject("Humo"));

        hud = new GameObject("HUD").AddComponent<MostrarVida>();
        hud.VidaNumero = Hijo(hud.gameObject, new GameObject("TextoVida")).AddComponent<Text>();
        hud.muniNumero = Hijo(hud.gameObject, new GameObject("TextoMunicion")).AddComponent<Text>();
        return g;
    }

    /// <summary>
    /// Nivel passes true and Final passes false for DireccionDerecha; each call makes a separate
    /// prefab.
    /// </summary>
    static GameObject Trampa(bool derecha)
    {
        GameObject g = Engine.Prefab(Caja("Flecha", "Flecha", 0, 0, 0.5f, 0.2f));
        Cuerpo(g, 0);
        Trap t = g.AddComponent<Trap>();
        t.DireccionDerecha = derecha;
        t.Impulso = new Vector3(5, 0, 0);
        t.Distancia = 0.5f;
        return g;
    }

    static void Nivel()
    {
        GameObject jugador = Jugador(0, 2);
        Paredes(-10, 120, "Ground");
        Caja("Techo", "Techo", 62, 3, 6, 1);

        // Each jar opens the obstacle that follows it.
        string[] vasijas = { "VasijaHuo Variant", "VasijaXueDi", "VasijaTeiwan", "VasijaHehua", "VasijaLong" };
        ControlNivel control = new GameObject("ControlNivel").AddComponent<ControlNivel>();
        GameObject[] obstaculos = new GameObject[5];
        // Each jar and obstacle pair sits 12 units after the last, with the obstacle 3 past its
        // jar: i = 0 gives x 4 and 7, i = 4 gives 52 and 55; jars rest on the floor top at y -0.5,
        // and obstacles run from y -0.5 to 9.5.
        for (int i = 0; i < 5; i++)
        {
            Caja(vasijas[i], "Vasijas", 4 + 12 * i, -0.25f, 0.5f, 0.5f).AddComponent<Vasijas>().Nombre = vasijas[i];
            obstaculos[i] = Caja("Obstaculo" + (i + 1), "Untagged", 7 + 12 * i, 4.5f, 1, 10);
        }
        control.obstaculo1 = obstaculos[0];
        control.obstaculo2 = obstaculos[1];
        control.obstaculo3 = obstaculos[2];
        control.obstaculo4 = obstaculos[3];
        control.obstaculo5 = obstaculos[4];

        Caja("Vida", "Vidas", -4, 0, 0.5f, 0.5f).AddComponent<Item>().velocidadAnim = new Vector3(0, 2, 0);
        Caja("Municion", "Municion", -6, 0, 0.5f, 0.5f).AddComponent<Item>().velocidadAnim = new Vector3(0, 2, 0);

        GameObject enemigo = Caja("Enemigo", "Enemigo", 11, 0, 1, 1);
        Cuerpo(enemigo, 1, masa: 3);
        enemigo.AddComponent<EnemyController>();
        Caja("ParedPatrulla", "Pared", 14, 0.25f, 1, 1.5f);

        SpawnFlechas flechas = Punto("SpawnFlechas", 110, 1).AddComponent<SpawnFlechas>();
        flechas.Proyectil = Trampa(true);

        // With no body the spear counts as fixed, so dynamic bodies are pushed out of it;
        // PosMaxima starts 2 units above it.
        GameObject lanza = Caja("Lanza", "Untagged", 80, -0.5f, 1, 1);
        LanzaTrap lanzaTrap = lanza.AddComponent<LanzaTrap>();
        lanzaTrap.VelMovimiento = 6.25f;
        lanzaTrap.PosMaxima = Hijo(lanza, Punto("PosMaxima", 80, 1.5f)).transform;

        GameObject movil = Caja("PlataformaMovil", "Platform", 86, 1, 3, 0.5f);
        PlataformaMovil plataforma = movil.AddComponent<PlataformaMovil>();
        plataforma.speed = 2;
        // Destino is a child of the platform, so any move of the platform's transform carries
        // Destino by the same amount.
        plataforma.target = Hijo(movil, Punto("Destino", 92, 1)).transform;
        DrawSceneLine linea = movil.AddComponent<DrawSceneLine>();
        linea.from = movil.transform;
        linea.to = plataforma.target;

        GameObject cayendo = Caja("PlataformaCayendo", "Platform", 98, 1, 2, 0.5f);
        Cuerpo(cayendo, 1, true);
        cayendo.AddComponent<Animator>();
        cayendo.AddComponent<PlataformaCayendo>();

        MenuPausa menu = new GameObject("MenuPausa").AddComponent<MenuPausa>();
        menu.MenuPausaUI = Hijo(menu.gameObject, new GameObject("PanelPausa"));
        menu.MenuPausaUI.SetActive(false);

        CameraFollow camara = new GameObject("Camara").AddComponent<CameraFollow>();
        camara.transform.position = new Vector3(0, 2, -10);
        camara.Follow = jugador;
        camara.MinCamPos = new Vector2(0, 0);
        camara.MaxCamPos = new Vector2(110, 8);
        camara.SmoothTime = 0.3f;

        // Both warps are triggers 1 wide and 2 tall on the floor just inside the walls: x 117.5 to
        // 118.5 by the right wall at 120, and -9.5 to -8.5 by the left wall at -10.
        Caja("WarpFinal", "Untagged", 118, 0.5f, 1, 2, true).AddComponent<ControladorEscenas>();
        Caja("WarpUtakata", "Untagged", -9, 0.5f, 1, 2, true).AddComponent<ControladorEscenas>();
    }

    // The boss room: the floor is a Techo, where the boss's fire goes out.
    static void Final()
    {
        GameObject jugador = Jugador(-6, 2);
        Paredes(-15, 15, "Techo");

        // BossPadre is created before Boss and both carry the Boss tag, so FindGameObjectWithTag
        // returns BossPadre, and the host's Estado reaches BossLogic from it through
        // GetComponentInChildren.
        GameObject padre = Punto("BossPadre", 0, 10);
        padre.tag = "Boss";
        Cuerpo(padre, 0, true);
        // The boss's collider has no body of its own and uses BossPadre's kinematic one, so
        // collision messages name BossPadre as the other object.
        GameObject jefe = Hijo(padre, Caja("Boss", "Boss", 0, 10, 2, 2));
        jefe.AddComponent<Animator>();
        jefe.AddComponent<SpriteRenderer>();
        jefe.AddComponent<AudioSource>();
        BossLogic boss = jefe.AddComponent<BossLogic>();
        boss.vida = 10;
        boss.BossPadre = padre;
        boss.Spawn = Hijo(jefe, Punto("Spawn", 0, 8.5f)).transform;
        boss.vozIntro = new AudioClip { name = "vozIntro" };
        boss.vozAtaque = new AudioClip { name = "vozAtaque" };
        boss.vozMuerte = new AudioClip { name = "vozMuerte" };

        GameObject fuego = Engine.Prefab(Caja("Fuego", "Fuego", 0, 0, 0.5f, 0.5f));
        Cuerpo(fuego, 0);
        Fuego f = fuego.AddComponent<Fuego>();
        f.Fimpulso = new Vector3(0, 5, 0);
        f.player = jugador;
        boss.Fuego = fuego;

        GameObject barra = new GameObject("BarraVidaBoss");
        barra.AddComponent<BarraVidaBoss>().VidaBarra = Hijo(barra, new GameObject("Barra")).AddComponent<Image>();
        boss.barraVida = barra;

        GameObject bloque = Engine.Prefab(Caja("Bloque", "Untagged", 0, 0, 1, 1));
        Cuerpo(bloque, 1);
        bloque.AddComponent<BloqueLogic>().tiempoVida = 3;
        SpawnEscudos escudos = Punto("SpawnEscudos", -3, 6).AddComponent<SpawnEscudos>();
        escudos.Bloque = bloque;
        escudos.boss = jefe;
        escudos.Spwan = escudos.transform;

        SpawnTrampasE2 trampas = Punto("SpawnTrampasE2", 14, 0).AddComponent<SpawnTrampasE2>();
        trampas.Proyectil = Trampa(false);
        trampas.boss = jefe;
        trampas.Spwan = trampas.transform;

        CameraLogic camara = new GameObject("Camara").AddComponent<CameraLogic>();
        camara.transform.position = new Vector3(-6, 2, -10);
        camara.objetivo = jugador;
        new GameObject("ControladorEscenas").AddComponent<ControladorEscenas>();
    }
}

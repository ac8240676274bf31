/*
 * Builds the three scenes in code. Registrar hands Motor one builder per scene, and on each load
 * Motor destroys the old objects, runs the builder, then wakes the active root objects and their
 * children. The builders attach scripts and fill their fields with objects made by Objeto. Main
 * passes some objects to Motor.Prefab, which takes them off the scene's list, so scripts can
 * reference them but they are never updated or found by name.
 */
using UnityEngine;

/// <summary>
/// The three scenes, built in code as their scene files would hold them, in build order: Menu (0),
/// Main (1), Final (2). Each object a script's field holds is named after that field; the art is
/// a blank placeholder.
/// </summary>
public static class Escenas
{
    public static void Registrar()
    {
        // Registration order gives the build indexes, so Menu is index 0, which Motor.Arrancar
        // loads; registering a name again removes it and appends it at the end, shifting the later
        // indexes.
        Motor.Registrar("Menu", Menu);
        Motor.Registrar("Main", Main);
        Motor.Registrar("Final", Final);
    }

    static GameObject Objeto(string nombre, float x = 0, float y = 0, bool activo = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(nombre) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        // Activation is set last; an object built inactive gets no Awake on load and is skipped by
        // every frame until something activates it.
        o.SetActive(activo);
        return o;
    }

    static void Menu()
    {
        ControlMenu menu = Objeto("ControlMenu").AddComponent<ControlMenu>();
        menu.cursor1P = Objeto("cursor1P", -8.12f, 4);
        menu.cursor2P = Objeto("cursor2P", -8.12f, 4);
        menu.selector1P = Objeto("selector1P", activo: false);
        menu.selector2P = Objeto("selector2P", activo: false);
        menu.textoStart = Objeto("textoStart");
        menu.textoSeleccionar = Objeto("textoSeleccionar", activo: false);
        menu.AnimacionStartPartida = Objeto("AnimacionStartPartida");
        menu.AnimacionStartPartida.AddComponent<Animator>();
        menu.MenuTele = Objeto("MenuTele");
        menu.tres = Objeto("tres", activo: false);
        menu.titulo = Objeto("titulo");
        menu.controles1P = Objeto("controles1P", activo: false);
        menu.controles2P = Objeto("controles2P", activo: false);
        menu.TextoLava = Objeto("TextoLava");
        menu.animator = Objeto("animator").AddComponent<Animator>();
        menu.audioSource = Objeto("audioSource").AddComponent<AudioSource>();
        menu.sonidoMenu = Objeto("sonidoMenu").AddComponent<AudioSource>();
        menu.selectPlayer1P = new GameObject[5];
        menu.selectPlayer2P = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Each player gets five character slots 4 units apart starting at x = -8.12 (slot 2
            // sits at -0.12), with player 1's row at y = 0 and player 2's at y = -2, all hidden at
            // the start.
            menu.selectPlayer1P[i] = Objeto("selectPlayer1P_" + i, -8.12f + 4 * i, 0, false);
            menu.selectPlayer2P[i] = Objeto("selectPlayer2P_" + i, -8.12f + 4 * i, -2, false);
        }
    }

    static void Main()
    {
        GameManager gm = Objeto("GameManager").AddComponent<GameManager>();
        gm.vidasIniciales = 3;
        gm.animacionesDisparo = new RuntimeAnimatorController[5];
        // There are five controllers, Disparo0 to Disparo4, one per menu slot;
        // GameManager.DisparoSprite indexes this array with the slot saved under "selector1" or
        // "selector2".
        for (int i = 0; i < 5; i++)
            gm.animacionesDisparo[i] = new RuntimeAnimatorController { name = "Disparo" + i };

        PlataformaControlTiempo tiempo = Objeto("PlataformaControlTiempo").AddComponent<PlataformaControlTiempo>();
        tiempo.nuevaVelocidad = 1;
        tiempo.tiempoNuevaVelocidad = 300;

        SpawnPlataformas spawn = Objeto("SpawnPlataformas").AddComponent<SpawnPlataformas>();
        spawn.factorSeparacionPlataforma = 1.15f;
        // This platform is the template that SpawnPlataformas copies; it leaves the scene, so only
        // the copies and the platforms at x = -4 and 4 are updated.
        spawn.prefabPlataforma = Motor.Prefab(Plataforma("Plataforma", 0));
        Plataforma("Plataforma1", -4);
        Plataforma("Plataforma2", 4);

        // These zones carry a Collider2D because Motor delivers a reported contact only when both
        // objects have one.
        Objeto("CrearPlataformas", 0, -3, tag: "CrearPlataformas").AddComponent<Collider2D>();
        Objeto("EliminarPlataformas", 0, -6, tag: "EliminarPlataformas").AddComponent<Collider2D>();
        Objeto("Lava", 0, -7, tag: "Muerte").AddComponent<Collider2D>();

        GameObject bala = Motor.Prefab(Objeto("Bala", tag: "Bala"));
        bala.AddComponent<Animator>();
        bala.AddComponent<Collider2D>();
        GameObject particulas = Motor.Prefab(Objeto("particulas"));
        GameObject particulasSalto = Motor.Prefab(Objeto("particulasSalto"));
        Jugador(1, -4, bala, particulas, particulasSalto);
        Jugador(2, 4, bala, particulas, particulasSalto);

        MovimientoNubes nube = Objeto("Nube", 12, 4).AddComponent<MovimientoNubes>();
        nube.minY = 2;
        nube.maxY = 4.5f;
        nube.minScale = 0.5f;
        nube.maxScale = 1.5f;
        nube.velocidad = 1;
    }

    static GameObject Plataforma(string nombre, float x)
    {
        GameObject plataforma = Objeto(nombre, x, -1, tag: "Floor");
        plataforma.AddComponent<Collider2D>();
        plataforma.AddComponent<MovimientoPlataforma>().velocidadY = 1;
        return plataforma;
    }

    static void Jugador(short numero, float x, GameObject bala, GameObject particulas, GameObject particulasSalto)
    {
        // The player number is in every name (Jugador1, Pies1 and so on), so typed commands can
        // reach each player's objects.
        GameObject jugador = Objeto("Jugador" + numero, x, 0);
        PlayerMov mov = jugador.AddComponent<PlayerMov>();
        mov.player = numero;
        mov.muerte = Objeto("muerte" + numero).AddComponent<AudioSource>();
        mov.daño = Objeto("daño" + numero).AddComponent<AudioSource>();
        mov.particulas = particulas;
        jugador.AddComponent<SaltoPlayer>();
        jugador.AddComponent<DisparoPlayer>().bala = bala;
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        jugador.AddComponent<SpriteRenderer>();
        jugador.AddComponent<AudioSource>();
        jugador.AddComponent<Collider2D>();

        GameObject pies = Objeto("Pies" + numero, x, -0.5f);
        // The feet are placed before being parented; Motor wakes only root objects on load, so the
        // feet's script is woken through the player.
        pies.transform.parent = jugador.transform;
        pies.AddComponent<Collider2D>();
        pies.AddComponent<PisarSuelo>().particulasSalto = particulasSalto;
    }

    static void Final()
    {
        Objeto("EscenaFinal").AddComponent<EscenaFinal>();
    }
}

/*
 * Tests for the rounds of a match: falling platforms, the triggers that spawn and remove them, the
 * rising fall speed, the drifting cloud and losing lives in lava. Waits are counted in 0.02-second
 * steps, so 50 steps make one second. Lives are read back through ES3, and after the last one the
 * game goes to Final, where a new game restores three lives to each player.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Ayuda;

public class RondaTests
{
    /// <summary>
    /// Spawned platforms are found by their clone name.
    /// </summary>
    static List<GameObject> Nuevas() { return Motor.objetos.FindAll(o => o.name == "Plataforma(Clone)"); }

    [Fact]
    public void PlataformasCaenSeCreanYSeDestruyen()
    {
        Programa juego = Partida();
        juego.Leer("esperar 50");
        // At speed 1, fifty steps of 0.02 move the platform down by 1, ending at -2.
        Assert.Equal(-2, O("Plataforma1").transform.position.y, 3);
        // Both platforms of the row touch the spawn trigger, yet only one row is made; the loop in
        // the next test checks that the count does not change on the second entry.
        juego.Leer("entra Plataforma1 CrearPlataformas", "entra Plataforma2 CrearPlataformas");
        List<GameObject> fila = Nuevas();
        Assert.NotEmpty(fila);
        Assert.All(fila, o => Assert.Equal(6, o.transform.position.y));
        Assert.All(fila, o => Assert.Equal(1, o.GetComponent<MovimientoPlataforma>().velocidadY));
        juego.Leer("entra Plataforma2 EliminarPlataformas");
        Assert.Null(O("Plataforma2"));
        juego.Leer("Escape");
        Assert.Equal("Menu", Motor.escena);
    }

    [Fact]
    public void FilasDeUnoATresPorLadoTrasLaEspera()
    {
        Programa juego = Partida();
        for (int i = 0; i < 20; i++)
        {
            // Earlier rows are cleared so each pass counts only the row it creates, and twenty
            // passes sample the random count of one to three per side.
            foreach (GameObject o in Nuevas()) Object.Destroy(o);
            juego.Leer("esperar 4", "entra Plataforma1 CrearPlataformas");
            Assert.InRange(Nuevas().FindAll(o => o.transform.position.x < 0).Count, 1, 3);
            Assert.InRange(Nuevas().FindAll(o => o.transform.position.x > 0).Count, 1, 3);
            int creadas = Nuevas().Count;
            juego.Leer("entra Plataforma2 CrearPlataformas");
            Assert.Equal(creadas, Nuevas().Count);
        }
    }

    [Fact]
    public void LaVelocidadSubeHastaSuTopeYLaTomanLasQueCaen()
    {
        Programa juego = Partida();
        juego.Leer("esperar 302");
        Assert.Equal(1.1f, PlataformaControlTiempo.tiempo.nuevaVelocidad, 4);
        Assert.Equal(1.1f, O("Plataforma1").GetComponent<MovimientoPlataforma>().velocidadY, 4);
        // After this field is zeroed, a hundred steps bring the speed to between 2.89 and 3, and
        // the falling platform takes that same speed.
        PlataformaControlTiempo.tiempo.tiempoNuevaVelocidad = 0;
        juego.Leer("esperar 100");
        Assert.InRange(PlataformaControlTiempo.tiempo.nuevaVelocidad, 2.89f, 3f);
        Assert.Equal(PlataformaControlTiempo.tiempo.nuevaVelocidad, O("Plataforma2").GetComponent<MovimientoPlataforma>().velocidadY);
    }

    [Fact]
    public void NubeConAlturaYEscalaDeSusAjustes()
    {
        Programa juego = Partida();
        MovimientoNubes nube = O("Nube").GetComponent<MovimientoNubes>();
        nube.minY = 10;
        nube.maxY = 11;
        nube.minScale = 2;
        nube.maxScale = 3;
        juego.Leer("");
        Assert.InRange(nube.transform.position.y, 10, 11);
        Assert.InRange(nube.transform.localScale.x, 2, 3);
        float x = nube.transform.position.x;
        juego.Leer("esperar 50");
        // Fifty steps, one second, move the cloud 1 unit to the left.
        Assert.Equal(x - 1, nube.transform.position.x, 3);
    }

    [Fact]
    public void LavaQuitaUnaVidaYEmpiezaOtraRonda()
    {
        Programa juego = Partida();
        // Entering the lava twice costs only one life, leaving vidas2 at 2.
        juego.Leer("", "entra Jugador2 Lava", "entra Jugador2 Lava");
        Assert.True(O("muerte2").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(O("Jugador2").transform.position + new Vector3(0, 3, 0), O("particulas(Clone)").transform.position);
        Assert.Equal(2, ES3.Load<int>("vidas2"));
        GameObject jugador = O("Jugador2");
        juego.Leer("esperar 50");
        // The new round rebuilds the scene, so Jugador2 is a new object and the static instances
        // must point at the new scene's components.
        Assert.NotSame(jugador, O("Jugador2"));
        Assert.Same(O("PlataformaControlTiempo").GetComponent<PlataformaControlTiempo>(), PlataformaControlTiempo.tiempo);
        Assert.Same(O("SpawnPlataformas").GetComponent<SpawnPlataformas>(), SpawnPlataformas.spawn);
        Assert.Same(O("GameManager").GetComponent<GameManager>(), GameManager.gm);
        juego.Leer("esperar 4", "entra Plataforma1 CrearPlataformas");
        Assert.NotEmpty(Nuevas());
        Assert.Equal(3, ES3.Load<int>("vidas1"));
        Assert.Equal(2, ES3.Load<int>("vidas2"));
    }

    [Fact]
    public void UltimaVidaLlevaAFinalYLaNuevaPartidaLasRepone()
    {
        Programa juego = Partida();
        // Each pass loses one life, leaving 2, then 1, then 0, and the last loss moves the game to
        // Final.
        for (int vidas = 2; vidas >= 0; vidas--)
        {
            Assert.Equal("Main", Motor.escena);
            juego.Leer("", "entra Jugador1 Lava", "esperar 50");
            Assert.Equal(vidas, ES3.Load<int>("vidas1"));
        }
        Assert.Equal("Final", Motor.escena);
        juego.Leer("Space", "");
        Assert.Equal(3, ES3.Load<int>("vidas1"));
        Assert.Equal(3, ES3.Load<int>("vidas2"));
    }
}

using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as Juego does, with no save file and no printing.</summary>
static class Ayuda
{
    public static Programa Arrancar()
    {
        File.Delete("SaveFile.es3");
        Motor.log = TextWriter.Null;
        return new Programa();
    }

    public static void Leer(this Programa juego, params string[] lineas)
    {
        foreach (string linea in lineas) juego.Leer(linea);
    }

    public static GameObject O(string nombre) { return GameObject.Find(nombre); }

    /// <summary>Main as the menu leaves it: both choices and a new match saved.</summary>
    public static Programa Partida(int selector1 = 0, int selector2 = 0)
    {
        Programa juego = Arrancar();
        ES3.Save<int>("selector1", selector1);
        ES3.Save<int>("selector2", selector2);
        ES3.Save<bool>("nuevaPartida", true);
        Motor.Cargar(1);
        return juego;
    }

    public static Vector2 Velocidad(string jugador) { return O(jugador).GetComponent<Rigidbody2D>().velocity; }
    public static bool Bool(string objeto, string nombre) { return O(objeto).GetComponent<Animator>().GetBool(nombre); }
}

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
}

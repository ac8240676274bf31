/*
 * Runs the game from console lines. The constructor registers the scenes and loads scene 0, and
 * then Main passes each line to Leer. Leer advances frames, sets the joystick flag, or finds named
 * objects to print one or to report a contact between two.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. Builds the scenes, opens Menu and runs frames from typed lines
/// until the input ends or Quit is asked (the lines are listed in README.md).
/// </summary>
public class Programa
{
    public Programa()
    {
        // Scenes must be registered before Arrancar, which loads index 0 of that list.
        Escenas.Registrar();
        Motor.Arrancar();
    }

    public static void Main()
    {
        Programa juego = new Programa();
        string linea;
        // salir is checked before each read, so no line is taken after a Quit.
        while (!Motor.salir && (linea = Console.ReadLine()) != null)
            juego.Leer(linea);
    }

    public void Leer(string linea)
    {
        // An empty line gives no words, so orden is "" and the line falls to the last branch: one
        // frame with nothing held.
        string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string orden = p.Length > 0 ? p[0] : "";
        if (orden == "esperar")
        {
            // "esperar 50" runs 50 frames with nothing held, one second at 0.02 s each, which also
            // releases whatever was held before.
            for (int i = int.Parse(p[1]); i > 0; i--)
                Motor.Fotograma(new Dictionary<string, float>());
        }
        else if (orden == "mando")
            Input.mando = p[1] == "si";
        else if (orden == "ver" || orden == "choca" || orden == "separa" || orden == "entra")
        {
            GameObject a = Buscar(p[1]);
            GameObject b = orden == "ver" ? a : Buscar(p[2]);
            if (a == null || b == null) return;
            if (orden == "ver") Motor.log.WriteLine(Describir(a));
            if (orden == "choca") Motor.Choca(a, b);
            if (orden == "separa") Motor.Separa(a, b);
            if (orden == "entra") Motor.Entra(a, b);
        }
        else
        {
            // Una linea de nombres: un fotograma con ellos pulsados (NOMBRE=VALOR para un eje).
            Dictionary<string, float> pulsados = new Dictionary<string, float>();
            foreach (string nombre in p)
            {
                string[] eje = nombre.Split('=');
                // "A D=0.5" holds A at 1 and D at 0.5; a value of 0 counts as not held, and a
                // repeated name keeps its last value.
                pulsados[eje[0]] = eje.Length > 1 ? float.Parse(eje[1], CultureInfo.InvariantCulture) : 1;
            }
            Motor.Fotograma(pulsados);
        }
    }

    static GameObject Buscar(string nombre)
    {
        GameObject o = GameObject.Find(nombre);
        if (o == null) Motor.log.WriteLine("no existe " + nombre);
        return o;
    }

    static string Describir(GameObject o)
    {
        string texto = o.name + (o.activeSelf ? " activo " : " inactivo ") + o.transform.position;
        Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
        if (rb != null) texto += " velocidad " + rb.velocity;
        SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
        if (sprite != null) texto += " flipX " + sprite.flipX;
        Animator animator = o.GetComponent<Animator>();
        if (animator != null)
        {
            foreach (KeyValuePair<string, bool> b in animator.booleanos) texto += " " + b.Key + "=" + b.Value;
            if (animator.runtimeAnimatorController != null) texto += " " + animator.runtimeAnimatorController.name;
        }
        return texto;
    }
}

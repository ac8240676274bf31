/*
 * Builds a LineRenderer from the point arguments, plus a RectTransform and a UI Text with a few
 * settings. It writes all three into one file through the serializers, then reopens the file and
 * reads them back with the same serializers and prints the results. The serializer and component
 * arrays are parallel, and the reader returns values in the order they were written, so the reads
 * must follow the writes' order.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Easy Save 2's part for the three serializers in src/: writes a LineRenderer with the given
/// points, a RectTransform and a UI Text into FILE through them, reads them back from FILE into new
/// components and prints what was read. Usage: dotnet run --project EjemploES2 -- FILE X,Y,Z ...
/// </summary>
public static class EjemploES2
{
    public static void Main(string[] args)
    {
        // The first argument is the file and each later one is a point, so "out.es2 0,0,0 1.5,2,0"
        // gives two points; each point needs at least three comma-separated numbers, which are
        // read with a dot as the decimal mark on any machine.
        Vector3[] puntos = new Vector3[args.Length - 1];
        for (int i = 1; i < args.Length; i++)
        {
            float[] p = Array.ConvertAll(args[i].Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
            puntos[i - 1] = new Vector3(p[0], p[1], p[2]);
        }
        LineRenderer linea = new GameObject("Linea").AddComponent<LineRenderer>();
        // The count goes first because SetPositions copies only as many points as the line already
        // holds.
        linea.positionCount = puntos.Length;
        linea.SetPositions(puntos);
        linea.startWidth = 0.5f;
        linea.endWidth = 0.25f;
        linea.widthMultiplier = 2;
        linea.startColor = new Color(1, 0.5f, 0, 1);
        linea.endColor = new Color(1, 0, 0, 0.5f);
        linea.material = new Material { name = "Lava" };
        // The anchor is written as its object's name, so reading it back looks up an object named
        // Linea.
        linea.probeAnchor = linea.transform;
        RectTransform rect = new GameObject("Rect").AddComponent<RectTransform>();
        rect.hideFlags = HideFlags.NotEditable;
        Text texto = new GameObject("Texto").AddComponent<Text>();
        texto.alignment = TextAnchor.MiddleCenter;
        texto.horizontalOverflow = HorizontalWrapMode.Overflow;
        texto.fontStyle = FontStyle.Bold;

        ES2Type[] tipos = { new ES2UserType_UnityEngineLineRenderer(), new ES2UserType_UnityEngineRectTransform(), new ES2UserType_UnityEngineUIText() };
        object[] componentes = { linea, rect, texto };
        using (FileStream archivo = File.Create(args[0]))
        {
            // Write flushes after every value, so every byte reaches the file before the stream
            // closes even though the writer is never disposed.
            ES2Writer writer = new ES2Writer(archivo);
            for (int i = 0; i < tipos.Length; i++) tipos[i].Write(componentes[i], writer);
        }
        using (FileStream archivo = File.OpenRead(args[0]))
        {
            ES2Reader reader = new ES2Reader(archivo);
            LineRenderer l = (LineRenderer)tipos[0].Read(reader);
            Vector3[] leidos = new Vector3[l.positionCount];
            l.GetPositions(leidos);
            Console.WriteLine("LineRenderer: " + l.positionCount + " puntos " + string.Join(" ", leidos) + "; anchos " + l.startWidth + " " + l.endWidth
                + " x" + l.widthMultiplier + "; colores " + l.startColor + " " + l.endColor + "; material " + l.material.name + "; probeAnchor " + l.probeAnchor.gameObject.name);
            RectTransform r = (RectTransform)tipos[1].Read(reader);
            Console.WriteLine("RectTransform: hideFlags " + r.hideFlags);
            Text t = (Text)tipos[2].Read(reader);
            // verticalOverflow and the text's hideFlags are never set above, so they print
            // whatever the round trip gives for untouched values.
            Console.WriteLine("Text: " + t.alignment + " " + t.horizontalOverflow + " " + t.verticalOverflow + " " + t.fontStyle + " hideFlags " + t.hideFlags);
        }
    }
}

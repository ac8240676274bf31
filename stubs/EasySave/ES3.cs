// Stand-in for Easy Save 3's ES3 (not the asset itself): values kept by key in the file
// SaveFile.es3 in the working folder, so they outlast a scene load and a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public static class ES3
{
    const string archivo = "SaveFile.es3";

    public static void Save<T>(string key, T value)
    {
        Dictionary<string, string> valores = Leer();
        valores[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        List<string> lineas = new List<string>();
        foreach (KeyValuePair<string, string> v in valores) lineas.Add(v.Key + "=" + v.Value);
        File.WriteAllLines(archivo, lineas);
    }

    /// <summary>Fails with KeyNotFoundException when the key was never saved.</summary>
    public static T Load<T>(string key)
    {
        Dictionary<string, string> valores = Leer();
        if (!valores.ContainsKey(key)) throw new KeyNotFoundException("Key \"" + key + "\" was not found in " + archivo);
        return (T)Convert.ChangeType(valores[key], typeof(T), CultureInfo.InvariantCulture);
    }

    static Dictionary<string, string> Leer()
    {
        Dictionary<string, string> valores = new Dictionary<string, string>();
        if (File.Exists(archivo))
            foreach (string linea in File.ReadAllLines(archivo))
            {
                int i = linea.IndexOf('=');
                valores[linea.Substring(0, i)] = linea.Substring(i + 1);
            }
        return valores;
    }
}

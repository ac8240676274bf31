// Stand-in for Easy Save 2's serializer types (not the asset itself): the base of the
// ES2UserType_ serializers in src/, and a binary writer and reader that read values back in the
// order they were written. GameObject and Transform references are kept by name and found again
// in the scene; null stays null.
using System;
using System.IO;
using UnityEngine;

public abstract class ES2Type
{
    public Type type;

    protected ES2Type(Type type) { this.type = type; }

    public abstract void Write(object obj, ES2Writer writer);
    public abstract object Read(ES2Reader reader);
    public abstract void Read(ES2Reader reader, object obj);

    /// <summary>A new component on a new GameObject.</summary>
    public static T GetOrCreate<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }
}

public class ES2Writer
{
    readonly BinaryWriter escritor;

    public ES2Writer(Stream stream) { escritor = new BinaryWriter(stream); }

    public void Write<T>(T param) { Escribir(param, typeof(T)); escritor.Flush(); }

    void Escribir(object v, Type t)
    {
        // A reference is preceded by whether it is there.
        if (!t.IsValueType)
        {
            escritor.Write(v != null);
            if (v == null) return;
        }
        if (t.IsArray)
        {
            Array a = (Array)v;
            escritor.Write(a.Length);
            foreach (object e in a) Escribir(e, t.GetElementType());
        }
        else if (t.IsEnum) escritor.Write(Convert.ToInt32(v));
        else if (v is float f) escritor.Write(f);
        else if (v is int i) escritor.Write(i);
        else if (v is bool b) escritor.Write(b);
        else if (v is string s) escritor.Write(s);
        else if (v is Color c) Escribir(new Vector4(c.r, c.g, c.b, c.a), typeof(Vector4));
        else if (v is Vector4 v4) { escritor.Write(v4.x); escritor.Write(v4.y); escritor.Write(v4.z); escritor.Write(v4.w); }
        else if (v is Vector3 v3) { escritor.Write(v3.x); escritor.Write(v3.y); escritor.Write(v3.z); }
        else if (v is Gradient g) Escribir(g.colorKeys, typeof(GradientColorKey[]));
        else if (v is GradientColorKey k) { Escribir(k.color, typeof(Color)); escritor.Write(k.time); }
        else if (v is Transform tr) escritor.Write(tr.gameObject.name);
        else if (v is UnityEngine.Object o) escritor.Write(o.name);
        else throw new NotSupportedException("ES2Writer: " + t.Name);
    }
}

public class ES2Reader
{
    readonly BinaryReader lector;

    public ES2Reader(Stream stream) { lector = new BinaryReader(stream); }

    public T Read<T>() { return (T)Leer(typeof(T)); }
    public T[] ReadArray<T>() { return (T[])Leer(typeof(T[])); }

    object Leer(Type t)
    {
        if (!t.IsValueType && !lector.ReadBoolean()) return null;
        if (t.IsArray)
        {
            Array a = Array.CreateInstance(t.GetElementType(), lector.ReadInt32());
            for (int i = 0; i < a.Length; i++) a.SetValue(Leer(t.GetElementType()), i);
            return a;
        }
        if (t.IsEnum) return Enum.ToObject(t, lector.ReadInt32());
        if (t == typeof(float)) return lector.ReadSingle();
        if (t == typeof(int)) return lector.ReadInt32();
        if (t == typeof(bool)) return lector.ReadBoolean();
        if (t == typeof(string)) return lector.ReadString();
        if (t == typeof(Color)) return new Color(lector.ReadSingle(), lector.ReadSingle(), lector.ReadSingle(), lector.ReadSingle());
        if (t == typeof(Vector4)) return new Vector4(lector.ReadSingle(), lector.ReadSingle(), lector.ReadSingle(), lector.ReadSingle());
        if (t == typeof(Vector3)) return new Vector3(lector.ReadSingle(), lector.ReadSingle(), lector.ReadSingle());
        if (t == typeof(Gradient)) return new Gradient { colorKeys = (GradientColorKey[])Leer(typeof(GradientColorKey[])) };
        if (t == typeof(GradientColorKey)) return new GradientColorKey((Color)Leer(typeof(Color)), lector.ReadSingle());
        if (t == typeof(Material)) return new Material { name = lector.ReadString() };
        if (t == typeof(GameObject)) return GameObject.Find(lector.ReadString());
        if (t == typeof(Transform)) return GameObject.Find(lector.ReadString())?.transform;
        throw new NotSupportedException("ES2Reader: " + t.Name);
    }
}

// Stand-in for Unity's components (not Unity itself): plain holders of the values the scripts in
// src/ read and write. Nothing is drawn or heard; a sound that plays is printed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
        public IEnumerable<KeyValuePair<string, bool>> booleanos { get { return bools; } }
        internal override void AlClonar() { bools = new Dictionary<string, bool>(bools); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// Here isPlaying is a field that Play sets and nothing clears, unlike Unity, where it is
        /// read-only and turns false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Motor.Escribir("suena " + gameObject.name);
        }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Each physics step moves its object by its velocity; no gravity, no collision detection.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime) / mass);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        internal Collision2D(GameObject otro) { gameObject = otro; }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class Material : Object { }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];
    }

    public enum MotionVectorGenerationMode { Camera, Object, ForceNoMotion }
    public enum LineTextureMode { Stretch, Tile, DistributePerSegment, RepeatPerSegment }
    public enum LineAlignment { View, TransformZ }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Rendering.ShadowCastingMode shadowCastingMode;
        public bool receiveShadows;
        /// <summary>
        /// Here material, sharedMaterial and the two arrays are unrelated fields, while in Unity
        /// material is the first entry of materials and is an instance copied from the shared one.
        /// </summary>
        public Material material;
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
        public Material[] sharedMaterials = new Material[0];
        public int lightmapIndex;
        public int realtimeLightmapIndex;
        public Vector4 lightmapScaleOffset;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public Vector4 realtimeLightmapScaleOffset;
        public Rendering.LightProbeUsage lightProbeUsage;
        public GameObject lightProbeProxyVolumeOverride;
        public Transform probeAnchor;
        public Rendering.ReflectionProbeUsage reflectionProbeUsage;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] puntos = new Vector3[0];
        public float startWidth;
        public float endWidth;
        public float widthMultiplier;
        public Color startColor;
        public Color endColor;
        /// <summary>
        /// Here colorGradient is independent of startColor and endColor, unlike Unity, where those
        /// two set the gradient's first and last keys.
        /// </summary>
        public Gradient colorGradient = new Gradient();
        public bool useWorldSpace;
        public bool loop;
        public int numCornerVertices;
        public int numCapVertices;
        public LineTextureMode textureMode;
        public LineAlignment alignment;

        /// <summary>Setting the count keeps the points that still fit.</summary>
        public int positionCount
        {
            get { return puntos.Length; }
            set { System.Array.Resize(ref puntos, value); }
        }

        public void SetPositions(Vector3[] positions)
        {
            System.Array.Copy(positions, puntos, System.Math.Min(positions.Length, puntos.Length));
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = System.Math.Min(positions.Length, puntos.Length);
            System.Array.Copy(puntos, positions, n);
            return n;
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum LightProbeUsage { Off, BlendProbes, UseProxyVolume }
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public TextAnchor alignment;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public FontStyle fontStyle;
    }
}

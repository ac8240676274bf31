/*
 * Round-trip tests for the ES2 serializers of LineRenderer, RectTransform and UI Text. Each test
 * fills a component, writes it through the serializer's Write into a memory stream, rewinds, reads
 * a new component back with Read and compares fields. Widths, colours, vectors, enums and names
 * must come back equal. The light probe proxy volume object and the probe anchor must come back as
 * the very same instances, not copies. A null slot in the materials array must stay null, and a
 * line with no points must return zero points and a null anchor.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class ES2Tests
{
    // Writes the component through its serializer and reads it back through the same one.
    static T IdaYVuelta<T>(ES2Type tipo, T original)
    {
        MemoryStream flujo = new MemoryStream();
        tipo.Write(original, new ES2Writer(flujo));
        // Rewinding is needed because Write leaves the stream position at the end, where Read
        // would find nothing.
        flujo.Position = 0;
        return (T)tipo.Read(new ES2Reader(flujo));
    }

    [Fact]
    public void LineRendererVuelveConTodosSusCampos()
    {
        Ayuda.Arrancar();
        LineRenderer l = new GameObject("Linea").AddComponent<LineRenderer>();
        l.positionCount = 2;
        l.SetPositions(new[] { new Vector3(1, 2, 3), new Vector3(-4, 5.5f, 0) });
        l.startWidth = 0.5f; l.endWidth = 0.25f; l.widthMultiplier = 2;
        l.startColor = new Color(1, 0, 0, 1); l.endColor = new Color(0, 0, 1, 0.5f);
        l.colorGradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0, 1, 0, 1), 0.3f) } };
        l.useWorldSpace = true; l.loop = true; l.numCornerVertices = 3; l.numCapVertices = 4;
        l.textureMode = LineTextureMode.Tile; l.alignment = LineAlignment.TransformZ; l.enabled = false;
        l.shadowCastingMode = ShadowCastingMode.TwoSided; l.receiveShadows = true;
        l.material = new Material { name = "m" }; l.sharedMaterial = new Material { name = "s" };
        // The null second slot checks that an empty material entry survives the round trip as null
        // rather than being dropped or filled.
        l.materials = new[] { new Material { name = "m0" }, null }; l.sharedMaterials = new[] { new Material { name = "s0" } };
        l.lightmapIndex = 5; l.realtimeLightmapIndex = 6; l.lightmapScaleOffset = new Vector4(1, 2, 3, 4);
        l.motionVectorGenerationMode = MotionVectorGenerationMode.ForceNoMotion; l.realtimeLightmapScaleOffset = new Vector4(5, 6, 7, 8);
        l.lightProbeUsage = LightProbeUsage.UseProxyVolume; l.lightProbeProxyVolumeOverride = new GameObject("Sonda");
        // The anchor is the original's own transform, so the Same check below shows the reader
        // hands back that reference rather than the new component's transform.
        l.probeAnchor = l.transform; l.reflectionProbeUsage = ReflectionProbeUsage.Simple;
        l.sortingLayerName = "Lava"; l.sortingLayerID = 7; l.sortingOrder = -2;

        LineRenderer v = IdaYVuelta(new ES2UserType_UnityEngineLineRenderer(), l);

        Assert.NotSame(l, v);
        Vector3[] puntos = new Vector3[v.positionCount];
        v.GetPositions(puntos);
        Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(-4, 5.5f, 0) }, puntos);
        // Tuples compare element by element, so one Assert covers several fields; Color compares
        // through its default field-wise struct equality.
        Assert.Equal((0.5f, 0.25f, 2f, l.startColor, l.endColor), (v.startWidth, v.endWidth, v.widthMultiplier, v.startColor, v.endColor));
        Assert.Equal(l.colorGradient.colorKeys, v.colorGradient.colorKeys);
        Assert.Equal((true, true, 3, 4, LineTextureMode.Tile, LineAlignment.TransformZ, false), (v.useWorldSpace, v.loop, v.numCornerVertices, v.numCapVertices, v.textureMode, v.alignment, v.enabled));
        Assert.Equal((ShadowCastingMode.TwoSided, true, "m", "s"), (v.shadowCastingMode, v.receiveShadows, v.material.name, v.sharedMaterial.name));
        Assert.Equal("m0", v.materials[0].name);
        Assert.Null(v.materials[1]);
        Assert.Equal("s0", v.sharedMaterials[0].name);
        Assert.Equal((5, 6, l.lightmapScaleOffset, MotionVectorGenerationMode.ForceNoMotion, l.realtimeLightmapScaleOffset), (v.lightmapIndex, v.realtimeLightmapIndex, v.lightmapScaleOffset, v.motionVectorGenerationMode, v.realtimeLightmapScaleOffset));
        Assert.Equal((LightProbeUsage.UseProxyVolume, ReflectionProbeUsage.Simple, "Lava", 7, -2), (v.lightProbeUsage, v.reflectionProbeUsage, v.sortingLayerName, v.sortingLayerID, v.sortingOrder));
        Assert.Same(l.lightProbeProxyVolumeOverride, v.lightProbeProxyVolumeOverride);
        Assert.Same(l.probeAnchor, v.probeAnchor);
    }

    [Fact]
    public void LineaSinPuntosVuelveSinPuntos()
    {
        // A fresh LineRenderer has no points and no anchor, and both must come back as zero points
        // and null.
        LineRenderer v = IdaYVuelta(new ES2UserType_UnityEngineLineRenderer(), new GameObject().AddComponent<LineRenderer>());
        Assert.Equal(0, v.positionCount);
        Assert.Null(v.probeAnchor);
    }

    [Fact]
    public void RectTransformYTextVuelvenConSusCampos()
    {
        RectTransform r = new GameObject().AddComponent<RectTransform>();
        // Flags 1 and 8 combine to 9, which checks that a combined value is kept and not just one
        // of its flags.
        r.hideFlags = HideFlags.HideInHierarchy | HideFlags.NotEditable;
        Assert.Equal(r.hideFlags, IdaYVuelta(new ES2UserType_UnityEngineRectTransform(), r).hideFlags);

        Text t = new GameObject().AddComponent<Text>();
        t.alignment = TextAnchor.LowerRight;
        t.horizontalOverflow = HorizontalWrapMode.Overflow;
        t.verticalOverflow = VerticalWrapMode.Overflow;
        t.fontStyle = FontStyle.BoldAndItalic;
        t.hideFlags = HideFlags.HideInInspector;
        Text v = IdaYVuelta(new ES2UserType_UnityEngineUIText(), t);
        Assert.Equal((TextAnchor.LowerRight, HorizontalWrapMode.Overflow, VerticalWrapMode.Overflow, FontStyle.BoldAndItalic, HideFlags.HideInInspector),
            (v.alignment, v.horizontalOverflow, v.verticalOverflow, v.fontStyle, v.hideFlags));
    }
}

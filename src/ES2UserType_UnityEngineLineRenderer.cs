/*
 * Saves and restores a LineRenderer's settings as an Easy Save 2 custom type. Write pushes the
 * renderer's properties and then its point positions in a fixed sequence. Read(reader, obj) pulls
 * them back in that same sequence onto an existing renderer, and Read(reader) gets or creates a
 * LineRenderer and hands it to the two-argument Read. The stream carries no field names, so any
 * change to the order or types in one method must be made identically in the other, or every later
 * value is read wrongly.
 */
using System;
using UnityEngine;

///	<summary>
///	LineRenderer serializer.
///	Can be used as a reference for custom components serialization.
///	Note: All serializers MUST contain a parameterless constructor (it will never be called by Easy Save but it is needed).
///	</summary>
public class ES2UserType_UnityEngineLineRenderer : ES2Type
{
	/// <summary>
	/// Registers LineRenderer as the type this serializer handles.
	/// </summary>
	public ES2UserType_UnityEngineLineRenderer() : base(typeof(UnityEngine.LineRenderer)){}
	
	///	<summary>
	///		Called when saving the component.
	///	</summary>
	///	<param name="obj">Object to serialize.</param>
	///	<param name="writer">ES2Writer object to use.</param> 
	public override void Write(object obj, ES2Writer writer)
	{
		// The cast throws InvalidCastException if obj is not a LineRenderer.
		UnityEngine.LineRenderer instance = (UnityEngine.LineRenderer)obj;
		
    	writer.Write(instance.startWidth);
    	writer.Write(instance.endWidth);
    	writer.Write(instance.widthMultiplier);
    	writer.Write(instance.startColor);
    	writer.Write(instance.endColor);
    	writer.Write(instance.colorGradient);
    	// The count is stored here but the points themselves go last, so Read can size the
    	// renderer before SetPositions.
    	writer.Write(instance.positionCount);
    	writer.Write(instance.useWorldSpace);
    	writer.Write(instance.loop);
    	writer.Write(instance.numCornerVertices);
    	writer.Write(instance.numCapVertices);
    	writer.Write(instance.textureMode);
    	writer.Write(instance.alignment);
    	writer.Write(instance.enabled);
    	writer.Write(instance.shadowCastingMode);
    	writer.Write(instance.receiveShadows);
    	writer.Write(instance.material);
    	writer.Write(instance.sharedMaterial);
    	writer.Write(instance.materials);
    	writer.Write(instance.sharedMaterials);
    	writer.Write(instance.lightmapIndex);
    	writer.Write(instance.realtimeLightmapIndex);
    	writer.Write(instance.lightmapScaleOffset);
    	writer.Write(instance.motionVectorGenerationMode);
    	writer.Write(instance.realtimeLightmapScaleOffset);
    	writer.Write(instance.lightProbeUsage);
    	writer.Write(instance.lightProbeProxyVolumeOverride);
    	writer.Write(instance.probeAnchor);
    	writer.Write(instance.reflectionProbeUsage);
    	writer.Write(instance.sortingLayerName);
    	writer.Write(instance.sortingLayerID);
    	writer.Write(instance.sortingOrder);
    	// These four properties were already written above. They are written a second time here,
    	// and Read consumes both copies, with the later one overwriting the earlier.
    	writer.Write(instance.lightmapScaleOffset);
    	writer.Write(instance.probeAnchor);
    	writer.Write(instance.shadowCastingMode);
    	writer.Write(instance.lightProbeUsage);
    	// The buffer is sized from positionCount so GetPositions fills exactly the renderer's
    	// points; with zero points an empty array is written.
    	UnityEngine.Vector3[] arraypositions = new UnityEngine.Vector3[instance.positionCount];
    	instance.GetPositions(arraypositions);
    	writer.Write(arraypositions);
	}
	
	///	<summary>
	///		Called when reading the component.
	///	</summary>
	///	<param name="reader">ES2Reader object to use.</param> 
	public override object Read(ES2Reader reader)
	{
		UnityEngine.LineRenderer instance = ES2Type.GetOrCreate<UnityEngine.LineRenderer>();
		this.Read(reader, instance);
		return instance;
	}
	
	///	<summary>
	///		Called when reading the component.
	///	</summary>
	///	<param name="obj">Object to deserialize if specified.</param>
	///	<param name="reader">ES2Reader object to use.</param> 
	public override void Read(ES2Reader reader, object obj)
	{
		UnityEngine.LineRenderer instance = (UnityEngine.LineRenderer)obj;
		
		instance.startWidth = reader.Read<System.Single>();
		instance.endWidth = reader.Read<System.Single>();
		instance.widthMultiplier = reader.Read<System.Single>();
		instance.startColor = reader.Read<UnityEngine.Color>();
		instance.endColor = reader.Read<UnityEngine.Color>();
		instance.colorGradient = reader.Read<UnityEngine.Gradient>();
		// Setting positionCount here gives the renderer room for the point array read at the end.
		instance.positionCount = reader.Read<System.Int32>();
		instance.useWorldSpace = reader.Read<System.Boolean>();
		instance.loop = reader.Read<System.Boolean>();
		instance.numCornerVertices = reader.Read<System.Int32>();
		instance.numCapVertices = reader.Read<System.Int32>();
		instance.textureMode = reader.Read<UnityEngine.LineTextureMode>();
		instance.alignment = reader.Read<UnityEngine.LineAlignment>();
		instance.enabled = reader.Read<System.Boolean>();
		instance.shadowCastingMode = reader.Read<UnityEngine.Rendering.ShadowCastingMode>();
		instance.receiveShadows = reader.Read<System.Boolean>();
		// material, sharedMaterial, materials and sharedMaterials all touch the renderer's
		// material slots, so the order of these four reads decides which values remain.
		instance.material = reader.Read<UnityEngine.Material>();
		instance.sharedMaterial = reader.Read<UnityEngine.Material>();
		instance.materials = reader.ReadArray<UnityEngine.Material>();
		instance.sharedMaterials = reader.ReadArray<UnityEngine.Material>();
		instance.lightmapIndex = reader.Read<System.Int32>();
		instance.realtimeLightmapIndex = reader.Read<System.Int32>();
		instance.lightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
		instance.motionVectorGenerationMode = reader.Read<UnityEngine.MotionVectorGenerationMode>();
		instance.realtimeLightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
		instance.lightProbeUsage = reader.Read<UnityEngine.Rendering.LightProbeUsage>();
		instance.lightProbeProxyVolumeOverride = reader.Read<UnityEngine.GameObject>();
		instance.probeAnchor = reader.Read<UnityEngine.Transform>();
		instance.reflectionProbeUsage = reader.Read<UnityEngine.Rendering.ReflectionProbeUsage>();
		instance.sortingLayerName = reader.Read<System.String>();
		instance.sortingLayerID = reader.Read<System.Int32>();
		instance.sortingOrder = reader.Read<System.Int32>();
		// Second copies of values read above, matching the repeated writes; these are the values
		// that stay.
		instance.lightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
		instance.probeAnchor = reader.Read<UnityEngine.Transform>();
		instance.shadowCastingMode = reader.Read<UnityEngine.Rendering.ShadowCastingMode>();
		instance.lightProbeUsage = reader.Read<UnityEngine.Rendering.LightProbeUsage>();
		instance.SetPositions(reader.ReadArray<UnityEngine.Vector3>());
	}
}

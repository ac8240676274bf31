using System;

///	<summary>
///	RectTransform serializer.
///	Can be used as a reference for custom components serialization.
///	Note: All serializers MUST contain a parameterless constructor (it will never be called by Easy Save but it is needed).
///	</summary>
public class ES2UserType_UnityEngineRectTransform : ES2Type
{
	public ES2UserType_UnityEngineRectTransform() : base(typeof(UnityEngine.RectTransform)){}
	
	///	<summary>
	///		Called when saving the component.
	///	</summary>
	///	<param name="obj">Object to serialize.</param>
	///	<param name="writer">ES2Writer object to use.</param> 
	public override void Write(object obj, ES2Writer writer)
	{
		UnityEngine.RectTransform instance = (UnityEngine.RectTransform)obj;
		
    	// Only hideFlags is saved; position, size and anchors are not part of this format.
    	writer.Write(instance.hideFlags);
	}
	
	///	<summary>
	///		Called when reading the component.
	///	</summary>
	///	<param name="reader">ES2Reader object to use.</param> 
	public override object Read(ES2Reader reader)
	{
		UnityEngine.RectTransform instance = ES2Type.GetOrCreate<UnityEngine.RectTransform>();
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
		UnityEngine.RectTransform instance = (UnityEngine.RectTransform)obj;
		
		// Must stay the single read to match the single write; adding fields means changing both
		// methods and older saves.
		instance.hideFlags = reader.Read<UnityEngine.HideFlags>();
	}
}

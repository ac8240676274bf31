using System;
using UnityEngine;
using UnityEngine.UI;

///	<summary>
///	Text serializer.
///	Can be used as a reference for custom components serialization.
///	Note: All serializers MUST contain a parameterless constructor (it will never be called by Easy Save but it is needed).
///	</summary>
public class ES2UserType_UnityEngineUIText : ES2Type
{
	public ES2UserType_UnityEngineUIText() : base(typeof(UnityEngine.UI.Text)){}
	
	///	<summary>
	///		Called when saving the component.
	///	</summary>
	///	<param name="obj">Object to serialize.</param>
	///	<param name="writer">ES2Writer object to use.</param> 
	public override void Write(object obj, ES2Writer writer)
	{
		UnityEngine.UI.Text instance = (UnityEngine.UI.Text)obj;
		
    	// Only layout and style settings are saved, not the text string or font; Read expects
    	// these five values in this order.
    	writer.Write(instance.alignment);
    	writer.Write(instance.horizontalOverflow);
    	writer.Write(instance.verticalOverflow);
    	writer.Write(instance.fontStyle);
    	writer.Write(instance.hideFlags);
	}
	
	///	<summary>
	///		Called when reading the component.
	///	</summary>
	///	<param name="reader">ES2Reader object to use.</param> 
	public override object Read(ES2Reader reader)
	{
		UnityEngine.UI.Text instance = ES2Type.GetOrCreate<UnityEngine.UI.Text>();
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
		UnityEngine.UI.Text instance = (UnityEngine.UI.Text)obj;
		
		// Order mirrors Write exactly; any change here needs the same change there.
		instance.alignment = reader.Read<UnityEngine.TextAnchor>();
		instance.horizontalOverflow = reader.Read<UnityEngine.HorizontalWrapMode>();
		instance.verticalOverflow = reader.Read<UnityEngine.VerticalWrapMode>();
		instance.fontStyle = reader.Read<UnityEngine.FontStyle>();
		instance.hideFlags = reader.Read<UnityEngine.HideFlags>();
	}
}

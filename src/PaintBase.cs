/*
 * Serializable paint settings holding a diffuse color, with ISerializable code that writes it
 * under the key "diffuse" and reads it back in the deserialization constructor.
 */
using UnityEngine;

[System.Serializable]
public class PaintBase : System.Runtime.Serialization.ISerializable
{
    public Color diffuse = Color.white;

    public PaintBase(){}

    /// <summary>
    /// The runtime calls this constructor when deserializing; diffuse keeps its white default
    /// unless the read fills it.
    /// </summary>
    public PaintBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
        GetValue.MyGetObject<Color>(info, ref diffuse, "diffuse");
 	}
    
	public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
        info.AddValue("diffuse", diffuse);
	}
}

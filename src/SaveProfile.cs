using System;
using UnityEngine;
using System.Runtime.Serialization;

/// <summary>
/// Facebook login flag and profile picture, stored under "SaveProfile". The picture is saved as JPG
/// bytes and the Sprite is rebuilt on Load.
/// </summary>
[Serializable]
public class SaveProfile : ISerializable
{
	public bool fbLog;

	public Sprite pPicS;

	byte[] pPicB;

	public SaveProfile ()
	{
	}

	public SaveProfile (SerializationInfo info, StreamingContext context)
	{	
		GetValue.MyGetBool (info, ref fbLog, "fbLog");

		// Reset the property value using the GetValue method.
		GetValue.MyGetObject<byte[]> (info, ref pPicB, "pPicB");
	}

	public void SetProfilePicture (Texture2D texture)
	{
		if (texture == null) {
			return;
		}
		// The rect covers the whole texture and the pivot is at its centre.
		pPicS = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		Save ();
	}

	public void Save ()
	{
		byte[] serializeObject = StSerializer.SerializeObj (this);		
		StPlayerPrefs.Set ("SaveProfile", serializeObject);
	}

	public SaveProfile Load ()
	{
		byte[] serializeObject = StPlayerPrefs.Get ("SaveProfile");		
		SaveProfile saveData = (SaveProfile)StSerializer.DeserializeObj (serializeObject);
		if (serializeObject != null) {			
			fbLog = saveData.fbLog;
			pPicB = saveData.pPicB;
			if (pPicB != null) {
				// The 2x2 size is only a starting point: LoadImage resizes the texture to the
				// decoded image. RGB24 has no alpha, like JPG.
				Texture2D pPicT2D = new Texture2D (2, 2, TextureFormat.RGB24, false);
				pPicT2D.LoadImage (pPicB);
				pPicT2D.Apply ();

				pPicS = Sprite.Create (pPicT2D, new Rect (0.0f, 0.0f, pPicT2D.width, pPicT2D.height), new Vector2 (0.5f, 0.5f));
			}
		}
		return this;
	}

	#region ISerializable members	

	// Implement this method to serialize data. The method is called on serialization.
	public void GetObjectData (SerializationInfo info, StreamingContext context)
	{	
		info.AddValue ("fbLog", fbLog);

		// Every save re-encodes the current sprite's texture as JPG, so the stored picture is
		// lossy. Without a picture none is stored.
		byte[] bytes = pPicS != null ? pPicS.texture.EncodeToJPG () : null;
		info.AddValue ("pPicB", bytes);
			
	}

	#endregion
}

/*
 * Holds the player's profile and settings and stores them as one serialized blob under the
 * SavePlayer key. The field initializers are the defaults for a new player: 5000 cash, music and
 * effects on, Inner camera, Gyro control, Left layout and Low quality. The serialization
 * constructor reads each field under the same name that GetObjectData writes. Load copies the
 * decoded values into this instance.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;

[Serializable]
public class SavePlayer : ISerializable
{
	public string pName;

	public int cash = 5000; 

	public int totalScore;

	public int nos;

	public long pTime;

	public int premium;

	public long offerT;

	public long dailyT;

	public int fRace;

	public byte lastCar;

	public bool music = true;

	public bool effects = true;

	/// <summary>
	/// Should be one of the view names MnMainCam maps; any other name falls back to Inner there.
	/// </summary>
	public string cam = "Inner";

	public string control = "Gyro";

	public string layout = "Left";

	public string quality = "Low";

	public SavePlayer ()
	{
	}

	/// <summary>
	/// Field initializers run before this constructor body, so each ref argument starts out holding
	/// its default.
	/// </summary>
	public SavePlayer (SerializationInfo info, StreamingContext context)
	{	
		// Reset the property value using the GetValue method.		
		GetValue.MyGetString (info, ref pName, "pName");

		GetValue.MyGetInt (info, ref cash, "cash");

		GetValue.MyGetInt (info, ref totalScore, "totalScore");

		GetValue.MyGetInt (info, ref nos, "nos");

		GetValue.MyGetLong (info, ref pTime, "pTime");

		GetValue.MyGetInt (info, ref premium, "premium");

		GetValue.MyGetLong (info, ref offerT, "offerT");

		GetValue.MyGetLong (info, ref dailyT, "dailyT");

		GetValue.MyGetInt (info, ref fRace, "fRace");

		GetValue.MyGetByte (info, ref lastCar, "lastCar");

		GetValue.MyGetBool (info, ref music, "music");

		GetValue.MyGetBool (info, ref effects, "effects");

		GetValue.MyGetString (info, ref cam, "cam");

		GetValue.MyGetString (info, ref control, "control");

		GetValue.MyGetString (info, ref layout, "layout");

		GetValue.MyGetString (info, ref quality, "quality");
	}

	public void Save ()
	{
		byte[] serializeObject = StSerializer.SerializeObj (this);
		StPlayerPrefs.Set ("SavePlayer", serializeObject);
	}

	public SavePlayer Load ()
	{
		byte[] serializeObject = StPlayerPrefs.Get ("SavePlayer");
		SavePlayer saveData = (SavePlayer)StSerializer.DeserializeObj (serializeObject);
		// A new field has to be added here, in GetObjectData and in the serialization constructor,
		// or it won't persist.
		if (serializeObject != null) {			
			pName = saveData.pName;
			cash = saveData.cash;
			totalScore = saveData.totalScore;
			nos = saveData.nos;
			pTime = saveData.pTime;
			premium = saveData.premium;
			offerT = saveData.offerT;
			dailyT = saveData.dailyT;
			fRace = saveData.fRace;
			lastCar = saveData.lastCar;
			music = saveData.music;
			effects = saveData.effects;
			cam = saveData.cam;
			control = saveData.control;
			layout = saveData.layout;
			quality = saveData.quality;		
		}
		return this;
	}

	#region ISerializable members	

	// Implement this method to serialize data. The method is called on serialization.
	public void GetObjectData (SerializationInfo info, StreamingContext context)
	{	
		// These names are the storage keys, so renaming one means saves written earlier no longer
		// supply that field.
		info.AddValue ("pName", pName);
		info.AddValue ("cash", cash);
		info.AddValue ("totalScore", totalScore);

		info.AddValue ("nos", nos);
		info.AddValue ("pTime", pTime);
		info.AddValue ("premium", premium);
		info.AddValue ("offerT", offerT);
		info.AddValue ("dailyT", dailyT);

		info.AddValue ("fRace", fRace);
		info.AddValue ("lastCar", lastCar);

		info.AddValue ("music", music);
		info.AddValue ("effects", effects);
		info.AddValue ("cam", cam);
		info.AddValue ("control", control);
		info.AddValue ("layout", layout);
		info.AddValue ("quality", quality);
	}

	#endregion
}

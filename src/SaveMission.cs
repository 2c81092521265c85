/*
 * Holds mission progress (the next mission, unlock flags and scores) and stores it as one
 * serialized byte blob under the SaveMission key. GetObjectData writes three named values and the
 * serialization constructor reads the same names back, so the key strings must match on both
 * sides.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;

[Serializable]
public class SaveMission : ISerializable
{
	public int nextMission;
	public bool[] unlocked;
	public int[] score;

	public SaveMission ()
	{
	}

	public SaveMission (SerializationInfo info, StreamingContext context)
	{	
		// Reset the property value using the GetValue method.				
		GetValue.MyGetInt (info, ref nextMission, "nextMission");
		GetValue.MyGetObject<bool[]> (info, ref unlocked, "unlocked");
		GetValue.MyGetObject<int[]> (info, ref score, "score");
	}

	public void Save ()
	{
		byte[] serializeObject = StSerializer.SerializeObj (this);
		StPlayerPrefs.Set ("SaveMission", serializeObject);
	}

	public SaveMission Load ()
	{
		byte[] serializeObject = StPlayerPrefs.Get ("SaveMission");
		SaveMission saveData = (SaveMission)StSerializer.DeserializeObj (serializeObject);
		// Load copies fields into this instance and returns it; when no bytes are stored, the
		// fields keep their current values.
		if (serializeObject != null) {			
			nextMission = saveData.nextMission;
			unlocked = saveData.unlocked;
			score = saveData.score;
		}
		return this;
	}

	#region ISerializable members	

	// Implement this method to serialize data. The method is called on serialization.
	public void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		info.AddValue ("nextMission", nextMission);
		info.AddValue ("unlocked", unlocked);
		info.AddValue ("score", score);
	}

	#endregion
}

using System;
using System.Runtime.Serialization;

/// <summary>
/// One car's state, stored under "SaveAssetBody" + id. fuel and damage are in 0..1 and a new car
/// starts full. paints and wheels are indexed by the asset id; lastColor and lastWheel are the
/// ones the car wears.
/// </summary>
[Serializable]
public class SaveAssetBody : AssetMain, ISerializable
{
	public float fuel = 1;

	public float damage = 1;

	public bool owned;

	public bool[] paints;

	public bool[] wheels;

	public byte lastWheel;

	public byte lastColor;

	public SaveAssetBody ()
	{
	}

	public SaveAssetBody (SerializationInfo info, StreamingContext context)
	{
		GetValue.MyGetByte (info, ref id, "id");

		GetValue.MyGetString (info, ref assetName, "assetName");

		GetValue.MyGetObject<float> (info, ref fuel, "fuel");

		GetValue.MyGetObject<float> (info, ref damage, "damage");

		GetValue.MyGetBool (info, ref owned, "owned");

		GetValue.MyGetObject<bool[]> (info, ref paints, "paints");

		GetValue.MyGetObject<bool[]> (info, ref wheels, "wheels");

		GetValue.MyGetByte (info, ref lastWheel, "lastWheel");

		GetValue.MyGetByte (info, ref lastColor, "lastColor");
	}

	public void Save ()
	{
		byte[] serializeObject = StSerializer.SerializeObj (this);
		StPlayerPrefs.Set ("SaveAssetBody" + id, serializeObject);
	}

	/// <summary>
	/// Fills this record from the save of its id; without one the defaults are kept.
	/// </summary>
	public SaveAssetBody Load ()
	{
		byte[] serializeObject = StPlayerPrefs.Get ("SaveAssetBody" + id);
		SaveAssetBody saveData = (SaveAssetBody)StSerializer.DeserializeObj (serializeObject);
		if (serializeObject != null) {
			assetName = saveData.assetName;
			fuel = saveData.fuel;
			damage = saveData.damage;
			owned = saveData.owned;
			paints = saveData.paints;
			wheels = saveData.wheels;
			lastWheel = saveData.lastWheel;
			lastColor = saveData.lastColor;
		}
		return this;
	}

	#region ISerializable members

	public void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		info.AddValue ("id", id);
		info.AddValue ("assetName", assetName);

		info.AddValue ("fuel", fuel);
		info.AddValue ("damage", damage);
		info.AddValue ("owned", owned);

		info.AddValue ("paints", paints);
		info.AddValue ("wheels", wheels);
		info.AddValue ("lastWheel", lastWheel);
		info.AddValue ("lastColor", lastColor);
	}

	#endregion
}

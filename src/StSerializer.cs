using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Turns the save classes into bytes for StPlayerPrefs and back.
/// </summary>
public static class StSerializer
{
    public static byte[] SerializeObj(object obj)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        using (MemoryStream stream = new MemoryStream())
        {
            formatter.Serialize(stream, obj);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Null when nothing was saved.
    /// </summary>
    public static object DeserializeObj(byte[] data)
    {
        if (data == null)
        {
            return null;
        }

        BinaryFormatter formatter = new BinaryFormatter();

        using (MemoryStream stream = new MemoryStream(data))
        {
            return formatter.Deserialize(stream);
        }
    }
}

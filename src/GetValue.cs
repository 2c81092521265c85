using System.Runtime.Serialization;

/// <summary>
/// Reads one value of a save into field. A save without that name (written before the field
/// existed) leaves the field as it is, so it keeps its default.
/// </summary>
public static class GetValue
{
    public static void MyGetInt(SerializationInfo info, ref int field, string name)
    {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetLong(SerializationInfo info, ref long field, string name)
    {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetByte(SerializationInfo info, ref byte field, string name)
    {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetBool(SerializationInfo info, ref bool field, string name)
    {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetString(SerializationInfo info, ref string field, string name)
    {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetObject<T>(SerializationInfo info, ref T field, string name)
    {
        if (Has(info, name))
        {
            field = (T)info.GetValue(name, typeof(T));
        }
    }

    static bool Has(SerializationInfo info, string name)
    {
        foreach (SerializationEntry entry in info)
        {
            if (entry.Name == name)
            {
                return true;
            }
        }

        return false;
    }
}

using UnityEngine;

/// <summary>
/// Builds a car from part ids and paint colours: part slot 1 is the wheel, paint slot 0 the body.
/// </summary>
public class BuilderAll : MonoBehaviour
{
    public byte[] parts;
    public Color[] paints;

    public void BuildData(BuilderData data)
    {
        parts = data.parts;
        paints = data.paints;
    }

    /// <summary>
    /// Applies every part and paint slot.
    /// </summary>
    public void BuildAll()
    {
        for (int i = 0; i < parts.Length; i++)
        {
            BuildPart(i, parts[i]);
        }

        for (int i = 0; i < paints.Length; i++)
        {
            BuildPaint(i, paints[i]);
        }
    }

    public void BuildPart(int slot, byte id)
    {
        ArrayEx.Set<byte>(ref parts, slot, id, true);
    }

    public void BuildPaint(int slot, Color color)
    {
        ArrayEx.Set<Color>(ref paints, slot, color, true);
    }
}

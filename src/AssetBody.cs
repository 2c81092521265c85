/// <summary>
/// A car of MnAssets.dbBody. speed, acceleration and steerSpeed are in 0..1; tier picks the
/// licence shown and unlocks the car below the player's premium tier.
/// </summary>
public class AssetBody : AssetMainM
{
    public int price;
    public int tier;
    public float speed;
    public float acceleration;
    public float steerSpeed;
}

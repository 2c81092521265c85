using UnityEngine;

/// <summary>
/// The player's own car in a mission.
/// </summary>
public class MnAvatar : Singleton<MnAvatar>
{
    public GameObject car;
    public EffectsBody effectsBody;

    /// <summary>
    /// Marks the car as the player's, so BodyTrigger counts its penalties and GPS points.
    /// </summary>
    public void SetClientAvatar(GameObject car)
    {
        this.car = car;
        effectsBody = car.GetComponent<EffectsBody>();
        effectsBody.isMine = true;
    }
}

/*
 * Offsets this object's local position by the smoothed local acceleration of a TransformEx found
 * on this object or a parent, scaled by accMulti and clamped per axis to rangeX, rangeY and
 * rangeZ. Setup runs on start and on enable and turns the component off when work is false or no
 * TransformEx is found, so Update only runs with a source.
 */
using UnityEngine;

public class SpeedEffect : MonoBehaviour
{
    TransformEx xTransform;

    public bool work = true;
    public Vector2 rangeX;
    public Vector2 rangeY;
    public Vector2 rangeZ;
    public Vector3 accMulti = Vector3.one;
    public float lerpSpeed = 1;

    Vector3 acc;
    Vector3 positionEffect;

    #region Methods
    void Start()
    {
        Setup();
    }

    void OnEnable()
    {
        Setup();
    }

    void Setup()
    {
        if (GetComponentInParent<TransformEx>() != null)
        {
            xTransform = GetComponentInParent<TransformEx>();
        }
        else
        {
            xTransform = null;
        }

        if (!work || xTransform == null)
        {
            enabled = false;
        }
        else
        {
            enabled = true;
        }
    }
    #endregion

    void Update()
    {
        // With lerpSpeed 1 at 60 fps each frame moves about 1.7% of the way toward the source
        // value.
        acc  = Vector3.Lerp(acc, xTransform.localAccelerationSmooth, lerpSpeed * Time.deltaTime);
        positionEffect.x = Mathf.Clamp(acc.x * accMulti.x, rangeX.x, rangeX.y);
        positionEffect.y = Mathf.Clamp(acc.y * accMulti.y, rangeY.x, rangeY.y);
        positionEffect.z = Mathf.Clamp(acc.z * accMulti.z, rangeZ.x, rangeZ.y);
        // Replaces the whole local position, so any offset set elsewhere is overwritten each
        // frame.
        transform.localPosition = positionEffect;
    }
}

/*
 * Eases a horizontal input value toward the target set by SetHorizontal and hands the eased value
 * to MnInput every frame.
 */
using UnityEngine;

public class ButtonDir : MonoBehaviour
{
    public float targetHorizontal;
    public float curHorizontal;
    public float speed = 1f;

    private void Update()
    {
        // Returning to zero, or closing a gap wider than 1, moves three times faster. For example,
        // with speed 1, current -1 and target 1 the value moves 3 units/s until it is within 1 of
        // the target, then 1 unit/s.
        if (targetHorizontal == 0f)
        {
            curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3f);
        }
        else if (Mathf.Abs(targetHorizontal - curHorizontal) > 1f)
        {
            curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3f);
        }
        else
        {
            curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime);
        }

        Singleton<MnInput>.ins.SetHorizontal(curHorizontal);
    }

    public void SetHorizontal(float value)
    {
        targetHorizontal = value;
    }
}

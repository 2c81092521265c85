// Stand-in for Unity's Locomotion sample helper: passes speed and direction to the walker's animator.
using UnityEngine;

public class Locomotion
{
    private readonly Animator animator;

    public Locomotion(Animator animator)
    {
        this.animator = animator;
    }

    public void Do(float speed, float direction)
    {
        animator.SetFloat("Speed", speed);
        animator.SetFloat("Direction", direction);
    }
}

/*
 * An empty animator state behaviour with no callbacks of its own.
 */
using UnityEngine;

public class xOnStateMachineEnter : StateMachineBehaviour
{
}

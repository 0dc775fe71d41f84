/*
 * On entering the state, picks a random idle variant 0, 1 or 2 and writes it to the IdleIndex
 * animator parameter.
 */
using UnityEngine;

/// <summary>
/// Посторение анимации Iris.
/// </summary>
public class Iris1AnimationStateMachineBehaviour : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		int idleIndex = Random.Range(0, 3);
		animator.SetInteger("IdleIndex", idleIndex);
	}
}

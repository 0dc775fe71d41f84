/*
 * On entering an animator state, sets IdleIndex to a random value from 0 to maxCount - 1, since
 * the integer Random.Range excludes its upper bound.
 */
using UnityEngine;

public class ChupsGiantAnimationStateMachineBehaviour : StateMachineBehaviour {

	[SerializeField] private int maxCount;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		int index = Random.Range (0, maxCount);
		animator.SetInteger("IdleIndex", index);
	}
}

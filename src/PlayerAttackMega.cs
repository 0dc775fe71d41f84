/*
 * Sends its object toward target, shifted 5 units right first, through an added MotionTo, then
 * raises onComplete and destroys itself; OnDestroy drops all subscribers.
 */
using UnityEngine;

public class PlayerAttackMega : MonoBehaviour {

	public delegate void OnComplete();
	public event OnComplete onComplete;

	public Vector3 target;
	public float damage;

	public float speed = 3;
	public void start ()
	{
		target.x += 5;
		MotionTo _motion = gameObject.AddComponent<MotionTo>();
		_motion.to = target;
		_motion.speed = speed;
		_motion.resume();

		_motion.onComplete = delegate(object[] args) {
			if(onComplete != null)
				onComplete();

			Destroy(gameObject);
		};
	}
	void OnDestroy ()
	{
		onComplete = null;
	}
}

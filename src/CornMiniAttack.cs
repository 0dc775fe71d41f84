/*
 * The first startAttack attacks and flies to a random x from -2 to 3 at the same height; later
 * calls only attack.
 */
using UnityEngine;

public class CornMiniAttack : MouseAttack
{
	public override void startAttack()
	{
		if (_moved) {
			attack();
			return;
		}

		attack();
		_moved = true;

		var motionTo = gameObject.AddComponent<MotionTo>();
		motionTo.to = new Vector3(0 + Random.Range(-2, 4), transform.position.y);
		motionTo.speed = 1;
		motionTo.onComplete = flyComplete;
		motionTo.start();
	}
}

/*
 * The first startAttack attacks, plays Move and flies along a random Bezier curve ending right of
 * and above _target, playing Attack when the flight completes. Later calls only attack.
 */
using UnityEngine;

public class MouseAttack : BaseAttack {

	protected bool _moved;

	public float speed = 1;

	public override void startAttack (){

		
		if(_moved){
			attack ();
			return;
		}

		attack ();

		_animator.Play ("Move");
		_moved = true;

		Vector3 pos = transform.position;

		float arcX = pos.x - Random.Range (0, 2);
		float arcY = pos.y + Random.Range (0, 9);
		float posX = _target.x + Random.Range (1, 4);
		float posY = _target.y + Random.Range (-1, 8);

		MotionBezier motion = gameObject.AddComponent <MotionBezier>();
		
		motion.path = new float[]{pos.x, pos.y, arcX, arcY, posX, posY, _target.x + Random.Range(9, 12), _target.y + Random.Range(3, 5)};
		// With speed 1, t grows by 0.03 per second, so the flight takes about 33 seconds.
		motion.step = 0.03f * speed;
		motion.onComplete = flyComplete;
		motion.start ();

	}

	public virtual void flyComplete(params object[] args){
		_animator.Play ("Attack");
	
	}
}

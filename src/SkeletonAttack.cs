/*
 * The first startAttack attacks and walks left to x -20 at speed 1 using a MotionTo. Later calls
 * only attack.
 */
using UnityEngine;

public class SkeletonAttack : MouseAttack {

	public override void startAttack (){
	


		if(_moved){
			attack ();
			return;
		}
		
		attack ();

		_moved = true;
		
	

		MotionTo motion = gameObject.AddComponent <MotionTo>();
		
		motion.to = new Vector3(-20, transform.position.y);
		motion.speed = 1;
		motion.start ();
		
	}

}

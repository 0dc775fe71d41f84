/*
 * Block1 layout whose move runs once and gets no completion hook, so reaching the end of its path
 * does not destroy it.
 */
using UnityEngine;

public class BlockBlock : Block1 {
	public BlockBlock() {

	}

	public override void setMotion(BlocMoveMotionCreator.MotionType type, float speed, Vector2 to, float delay = 0) {
		BlocMoveMotionCreator motion = _container.AddComponent<BlocMoveMotionCreator>();
		motion.type = type;
		motion.speed = speed;
		motion.delay = delay;
		motion.once = true;
		motion.to = to == GMath.VECTOR_NULL ? new Vector2(_container.transform.position.x, _container.transform.position.y) : to;
	}
}

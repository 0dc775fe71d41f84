/*
 * Starts a block move, either at once or when an added Timer finishes after delay seconds.
 * generateMotion then attaches a MotionTo or MotionBezier to the same object and copies speed,
 * acceleration, onComplete and once to it. Pause and resume only reach the pending Timer.
 * generateMotion clears that Timer, so once the motion exists they do nothing. The Bezier and Null
 * types create no motion.
 */
using UnityEngine;

public class BlocMoveMotionCreator : BaseMotion {

	private Timer _timer;

	public Vector2 to;
	public float delay;
	public MotionType type;

	float _koef = 60;
	public  enum MotionType {
		Linear,
		Bezier,
		Arc,
		Null
	};

	
	public override void start(){


		if (delay == 0) {
			generateMotion (null);
		} else {
			_timer = gameObject.AddComponent<Timer> ();
			_timer.time = delay;
			_timer.onComplete = generateMotion;
			_timer.start ();
		}

	}
	
	public override void pause(float time = 0){

		if (_timer != null)
				_timer.pause (time);
	}
	
	public override void resume(){

		if (_timer != null)
			_timer.resume ();


	}


	private void generateMotion(params object[] args){

		// Speed is scaled by the screen aspect ratio; for example, 1920 by 1080 multiplies it by
		// about 1.78.
		float aspect = (float)Screen.width / (float)Screen.height;

		_timer = null;


		Vector2 pos = (Vector2)this.gameObject.transform.position;

		switch (type) {
		case MotionType.Linear:

			MotionTo motion = this.gameObject.AddComponent<MotionTo>();
			motion.to = to;
			motion.speed = speed * aspect;
			motion.acceleration = acceleration;
			motion.onComplete = onComplete;
			motion.once = once;
			motion.start();
			break;
		case MotionType.Arc:

			// Integer Random.Range excludes its maximum, so the first control point lies 0 to 3
			// units left of the start and 0 to 8 units above it.
			float arcX = pos.x - Random.Range (0, 4);
			float arcY = pos.y + Random.Range (0, 9);
			float arc2X = to.x + Random.Range (1, 4);
			float arc2Y = to.y + Random.Range (-1, 8);


			MotionBezier motionB = gameObject.AddComponent <MotionBezier>();
			
			motionB.path = new float[]{pos.x, pos.y, arcX, arcY, arc2X, arc2Y,to.x, to.y};
			motionB.step = speed * _koef * aspect;
			motionB.acceleration = acceleration;
			motionB.onComplete = onComplete;
			motionB.once = once;
			motionB.start ();


			break;
		}

	
		

	}



}

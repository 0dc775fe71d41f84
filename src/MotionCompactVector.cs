/*
 * Moves the object by the steps vector in 0.01 unit increments, one per unpaused frame, vertical
 * first and then horizontal. Steps is zeroed once read, so the following check marks completed
 * and, if once, removes the component.
 */
using UnityEngine;

public class MotionCompactVector : BaseMotion {
	public Vector2 steps;
	public int stepX;
	public int stepY;

	float _stepX;
	float _stepY;

	float _width;
	float _height;

	void Update ()
	{
		
		if (!started)
						return;
		if (Time.timeScale == 0) 
			return;

		if (_stepY <= 0) {
			
			if(_stepX <= 0){
				
				if (!completed)
					generateStep ();
				
				return;
			}
			
			
			_stepX --;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x + _width, gameObject.transform.position.y, gameObject.transform.position.z);

			
			
		} else {
			
			_stepY --;

			gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + _height, gameObject.transform.position.z);

		}

	}

	void generateStep(){

		if (steps.x == 0 && steps.y == 0) {
			
			completed = true;
			
			if(once)
				Destroy(this.gameObject.GetComponent<MotionCompactVector>());
			
			return;
		}

		// Speed is forced to 1 here, so increments are always 0.01 whatever speed was set before.
		speed = 1;
		 float x = steps.x;
		 float y = steps.y;

		int deltaX = 100;
		int deltaY = 100;

		// For example, steps of (1, 0.5) give 50 upward frames and then 100 rightward frames. A
		// negative component gives a count at or below zero and no movement on that axis.
		_stepX  = x * deltaX / speed;
		_stepY  = y *deltaY / speed;

		_height = 1 / (deltaY / speed);
		_width = 1 / (deltaX / speed);

		steps.x = 0;
		steps.y = 0;

	}

	public override void start (){

		if (this.started)
			return;
		
		
		this.started = true;
		this.completed = false;
		
		generateStep ();

	}

}

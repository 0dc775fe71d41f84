/*
 * Moves the object through grid steps popped from a stack, each one unit split into 25 frames of
 * 0.04: 1 is right, -1 is left, 2 is up and -2 is down. When the stack is null or empty it marks
 * completed, destroys itself if once and then calls onComplete. Unity defers the destroy to the
 * end of the frame, so that call still runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MotionToByStep : BaseMotion {

	public Stack <int> steps;

	float _stepX;
	float _stepY;

	float _width;
	float _height;

	float _gridWidth;
	float _gridHeight;

	void Update () {
	

		if (!started)
						return;

		if (Time.timeScale == 0)
						return;

		if (completed)
						return;

		if (_stepY <= 0 && _stepX <= 0) {
			if (!completed) 
					generateStep ();


			return;
		}



		// Both counters drop each frame. The idle axis goes negative, and the move ends when the
		// active one reaches zero.
		_stepX--;
		_stepY--;

		
		float posX = transform.position.x + _width;
		float posY = transform.position.y + _height;

		// Building the vector from two values sets z to 0.
		transform.position = new Vector3 (posX, posY);

	}

	void generateStep(){




		if (steps == null || steps.Count == 0) {

			completed = true;
			
			if(once)
				Destroy(this.gameObject.GetComponent<MotionToByStep>());

			if(onComplete != null)
				onComplete();
			
			return;
		}
		
		
		
		_gridWidth = 25;
		_gridHeight = 25;
		
		// A value other than plus or minus 1 or 2 leaves both counters at zero, so the next frame
		// pops again.
		int step = steps.Pop ();
		
		if (step == -1) {
			_stepX = _gridWidth;
			_stepY = 0;
			
			_width = -1 / _gridHeight;
			_height = 0;
			
		} else if (step == 1) {
			_stepX = _gridWidth;
			_stepY = 0;
			
			_width = 1 / _gridWidth;
			_height = 0;
		}

		if (step == -2) {
			_stepX = 0;
			_stepY = _gridHeight;
			
			_width = 0;
			_height = -1 / _gridHeight;
			
		} else if (step == 2) {
			_stepX = 0;
			_stepY = _gridHeight;
			
			_width = 0;
			_height = 1 / _gridHeight;
		}


		Debug.Log (_stepX + " " + _width);

	}
	
	public override void start ()
	{
		
		if (this.started)
			return;
		
		
		
		started = true;
		completed = false;
		
		
		generateStep ();
		
		
	}

}

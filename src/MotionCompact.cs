/*
 * Walks the object through grid moves read from steps back to front, with count holding how many
 * remain. An entry of -1 moves down one unit and 1 moves right one unit, each as four quarter-unit
 * moves, one per unpaused frame. At count zero it marks completed and, if once, removes itself
 * without calling onComplete.
 */
using UnityEngine;

public class MotionCompact : BaseMotion
{

	public int[] steps;
	public int count;

	float _stepX;
	float _stepY;

	float _width;
	float _height;

	float _gridWidth;
	float _gridHeight;

	void Update ()
	{


		if (Time.timeScale == 0) 
						return;

			if (!started)
						return;	


		if (_stepY <= 0) {

						if(_stepX <= 0){

							if (!completed)
									generateStep ();

							return;
						}


						_stepX--;


						float posX = gameObject.transform.localPosition.x + _width;

		
						transform.localPosition = new Vector3 (posX, transform.localPosition.y);


		
				} else {
			
						_stepY--;

			float posY = transform.localPosition.y - _height;

			transform.localPosition = new Vector3(transform.localPosition.x, posY);
				}




	}






	void generateStep(){

	
		if (this.steps == null || this.count == 0) {
			
			completed = true;
			
			if(once)
				Destroy(this.gameObject.GetComponent<MotionCompact>());
			
			return;
		}
		



		_gridWidth = 4;
		_gridHeight = 4;

		// count is decremented before indexing, so a count of 3 uses entries 2, 1 and 0 in turn.
		// Any other value is consumed without moving.
		int step = steps[this.count -= 1];

		if (step == -1) {
						_stepX = 0;
						_stepY = _gridHeight;

						_height = 1 / _gridHeight;

		} else if (step == 1) {
			_stepX = _gridWidth;
			_stepY = 0;
			
			_width = 1 / _gridWidth;
		}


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

/*
 * After start, moves the x and y scale toward toScale and z toward zero at speed per second. On
 * arrival it marks completed and, if once is set, removes its Scaling component without calling
 * onComplete.
 */
using UnityEngine;

public class Scaling : BaseMotion
{

	public float toScale;
	
	Vector3 _scale;
	Vector3 _endScale;
	
	void Update ()
	{
		
		
		if (Time.timeScale == 0)
						return;
		
		if (!started)
						return;

		if (completed)
						return;
		
		_scale = Vector3.MoveTowards (_scale, _endScale, Time.deltaTime * speed);
		
		transform.localScale = _scale;

		if (transform.localScale == _endScale) {
		if(!completed) 

			completed = true;

			if(once)
				Destroy(this.gameObject.GetComponent<Scaling>());
		}
		
		
	}

	public override void start ()
	{
		_scale = transform.localScale;
		_endScale = new Vector3(toScale, toScale);
		
		completed = false;
		
		started = true;
		
	}
}

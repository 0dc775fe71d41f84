/*
 * Moves straight toward to at speed units per second. It counts as arrived once
 * GMath.getDistanceBetween2 of the 2D positions is below 0.1, then fires onComplete once and, if
 * once, removes itself.
 */
using UnityEngine;

public class MotionToMagnet : BaseMotion
{
	
	public Vector3 to;
	bool _arrived;
	
	void Start()
	{
		
		started = true;
	}
	
	
	void Update () {
		
		
		if (Time.timeScale == 0)
			return;
		
		if (!started)
			return;
	
		_arrived = GMath.getDistanceBetween2 ((Vector2)transform.position, (Vector2)to) < 0.1f;

		if (transform.position != to && !_arrived) {
			
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, to, step);
			
		} else if (!completed) {
			
			completed = true;
			
			if(onComplete != null)
				onComplete(onCompleteArgs);
			
			
			if(once)
				Destroy(this);
		}
	}
}

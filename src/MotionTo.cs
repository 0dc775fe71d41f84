/*
 * Moves straight toward to at speed units per second from Start on. On reaching it exactly, it
 * fires onComplete with onCompleteArgs once and, if once, removes its MotionTo component.
 */
using UnityEngine;

public class MotionTo : BaseMotion 
{
	public Vector3 to;
	
	void Start()
	{

		started = true;
	}
	
	 
	void Update () {
			
		if (Time.timeScale == 0)
						return;

		if (!started)
						return;
		

		if (transform.position != to) {
			
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, to, step);
			
		} else if (!completed) {
			
			completed = true;
			
			if(onComplete != null)
				onComplete(onCompleteArgs);

			
			if(once)
				Destroy(this.gameObject.GetComponent<MotionTo>());
		}
	}
}

/*
 * Moves toward to once Start sets started, covering speed times deltaTime squared per frame and
 * adding acceleration to speed each frame. On arrival it fires onComplete once and, if once is
 * set, removes itself.
 */
using UnityEngine;

public class BlockMotionTo : BaseMotion
{

	public Vector3 to;


	void Start ()
	{
		 
		started = true;

	}
	
	void Update ()
	{


		if (Time.timeScale == 0)
				return;

		if (!started)
						return;	

		if (transform.position != to) {


			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, to, Time.deltaTime * step);
		
			speed += acceleration;

		}else if (!completed) {

			completed = true;

			if (onComplete != null)
				onComplete (onCompleteArgs);

			if(once)
				Destroy(this);
		
		}

	}
}

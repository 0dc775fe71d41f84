/*
 * Moves the object along a cubic Bezier curve stored in path as eight floats: start, two control
 * points, then end. Each unpaused frame adds deltaTime times step to t. When t reaches one it
 * fires onComplete once and, if once is set, removes itself. start must be called, because only
 * the base start sets started.
 */
using UnityEngine;

public class MotionBezier : BaseMotion
{

	public float[] path;
	public float step;
	
	float t;

	void Start ()
	{

		t = 0;

	}

	void Update ()
	{


		if (Time.timeScale == 0)
						return;

		if (!started)
						return;	



		nextStep ();

	}
	
	private void nextStep(){
		
		Vector2 startPos = new Vector2 (path [0], path [1]);
		Vector2 arc = new Vector2 (path [2], path [3]);
		Vector2 arc2 = new Vector2 (path [4], path [5]);
		Vector2 endPos = new Vector2 (path [6], path [7]);
		






		if (t < 1) {

						t += Time.deltaTime * step;

						Vector2 p1 = CalculateBezierPoint (t, startPos, arc, arc2, endPos);

		
						// Depth is fixed at -1 whatever the starting z was.
						transform.position = new Vector3 (p1.x, p1.y, -1);
		

				} else if (!completed) {

			completed = true;

			if(onComplete != null)
					onComplete();

			if(once)
				Destroy(this.gameObject.GetComponent<MotionBezier>());
		
				}

	}


	private Vector2 CalculateBezierPoint(float t, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3)  
	{  
		float u = 1 - t;  
		float tt = t * t;  
		float uu = u * u;  
		float uuu = uu * u;  
		float ttt = tt * t;  	
		
		Vector2 p = uuu * p0; //first term  
		p += 3 * uu * t * p1; //second term  
		p += 3 * u * tt * p2; //third term  
		p += ttt * p3; //fourth term  
		
		return p;  
	}  
}

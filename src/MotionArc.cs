/*
 * Circles the object around the world position captured in start at the given radius, advancing
 * speed radians per second. After time seconds it fires onComplete and destroys its MotionArc
 * component.
 */
using UnityEngine;

public class MotionArc : BaseMotion {

	public Vector3 to;
	public float radius;
	public float time;
	Vector2 _pos;

	float _angle;

	void Awake(){
		started = false;
	}


	void Update () {
		
		if (Time.timeScale == 0)
			return;
		
		if (!started)
			return;		

		time -= Time.deltaTime;

		if(time <= 0){


			if (onComplete != null)
				onComplete (onCompleteArgs);
			
			Destroy(this.gameObject.GetComponent<MotionArc>());
		
	
			return;
		}

		_angle += Time.deltaTime * speed;
		// At angle zero the point lies radius to the right of the centre, so the object jumps out
		// from its start on the first frame.
		float x = Mathf.Cos (_angle) * radius;
		float y = Mathf.Sin (_angle) * radius;


		// The centre is the world position taken in start, written back as world position.
		gameObject.transform.position = new Vector2 (_pos.x + x, _pos.y + y);

	}


	public override void start ()
	{
		 
		_pos = (Vector2)this.gameObject.transform.position;
		_angle = 0;

		started = true;
	}

}

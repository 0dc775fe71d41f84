/*
 * Spins about z at speed degrees per second, starting from zero. Start replaces the default -1
 * with 20.
 */
using UnityEngine;

public class TetroKulerRotator : MonoBehaviour
{


	float _angle;

	public float speed = -1;


	void Start ()
	{


		_angle = 0;

		if (speed == -1) {
			speed = 20;
		}




	}
	
	void Update ()
	{

	

			_angle += Time.deltaTime * (speed);

			if (_angle >= 360)
					_angle = 0;

			transform.rotation = Quaternion.Euler (0, 0, _angle);


	}
}

/*
 * Every _time seconds it turns the object 90 degrees one way or the other at random about z. Start
 * resets the serialized _angle to zero.
 */
using UnityEngine;

public class TetroHead : MonoBehaviour
{

	[SerializeField] float _time;
	[SerializeField] float _angle;
	float _timeRemain;

	int[] _angles = new int[]{90,- 90};

	void Start ()
	{


		_angle = 0;

		_timeRemain = _time;

	}
	
	void Update ()
	{


		_timeRemain -= Time.deltaTime;

		if (_timeRemain > 0)
						return;

		_timeRemain = _time;

		_angle += _angles [Random.Range (0, 2)];

		// Only the upper bound wraps, so negative angles keep growing downward.
		if (_angle >= 360)
						_angle = 0;

		transform.rotation = Quaternion.Euler (0, 0, _angle);


	}
}

/*
 * Rotates about z by _speed degrees per second while _started is set and time is unpaused.
 */
using UnityEngine;

public class Rotator : MonoBehaviour{

	[SerializeField] float _speed;
	[SerializeField] bool _started;
	
	void Update () {

		if (Time.timeScale == 0)
			return;

		if (!_started)
			return;


		transform.Rotate (0, 0, Time.deltaTime * _speed);
	
	}
}

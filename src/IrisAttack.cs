/*
 * After startAttack, LateUpdate opens the mouth toward _endPosOpen at a fixed 0.2 units per second
 * and calls attack when it arrives. It then slides the mouth back to the position stored in Awake
 * at _speed.
 */
using UnityEngine;

public class IrisAttack : BaseAttack {

	[SerializeField] Transform _mouth;

	[SerializeField] float _speed;
	[SerializeField] Vector3 _endPosOpen;
	Vector3 _endPosClose;

	bool _onAttack;
	bool _onClose;



	void Awake(){
		base.Awake ();

		_endPosClose = _mouth.localPosition;

	}

	void LateUpdate(){

		if(!_onAttack){

						if (_onClose) {	

				_mouth.localPosition = Vector3.MoveTowards (_mouth.localPosition, _endPosClose, Time.deltaTime * _speed);
								_onClose = _mouth.localPosition != _endPosClose;
						}

				return;
		}


		_mouth.localPosition = Vector3.MoveTowards (_mouth.localPosition, _endPosOpen, Time.deltaTime * 0.2f);

		if (_mouth.localPosition ==_endPosOpen) {
			attack();
			_onClose = true;
			_onAttack = false;


		}

	}

	public override void startAttack (){


		// The mouth snaps to the closed position first, so every attack opens from the same place.
		_mouth.localPosition = _endPosClose;
		_onAttack = true;


	}

}

/*
 * After startAttack, LateUpdate opens two mouth halves at 0.2 units per second, the upper to local
 * y 0.45 and the lower to 0.23. When both arrive it calls attack, which spawns a Block1, and
 * closes them to 0.4 and 0.28. Each spawned block stays in _blocks until its completion callback
 * removes it.
 */
using UnityEngine;

public class TetroAttack : BaseAttack {

	[SerializeField] Transform _mouthUp;
	[SerializeField] Transform _mouthDown;
	
	Vector3 _endPosUp;
	Vector3 _endPosDown;

	bool _onAttack;
	bool _onClose;



	void LateUpdate(){

		if(!_onAttack){
			
			if (_onClose) {	
				
				_mouthUp.localPosition = Vector3.MoveTowards (_mouthUp.localPosition, _endPosUp, Time.deltaTime * 0.2f);
				_mouthDown.localPosition = Vector3.MoveTowards (_mouthDown.localPosition, _endPosDown, Time.deltaTime * 0.2f);
				// Closing ends only when both halves have reached their targets.
				_onClose = _mouthUp.localPosition != _endPosUp || _mouthDown.localPosition != _endPosDown;
			}
			
			return;
		}
		
		
		_mouthUp.localPosition = Vector3.MoveTowards (_mouthUp.localPosition, _endPosUp, Time.deltaTime * 0.2f);
		_mouthDown.localPosition = Vector3.MoveTowards (_mouthDown.localPosition, _endPosDown, Time.deltaTime * 0.2f);
		
		if (_mouthUp.localPosition ==_endPosUp && _mouthDown.localPosition == _endPosDown) {
			attack();
			// Only the y values change; each half keeps its current x and z.
			_endPosUp = new Vector3 (_mouthUp.localPosition.x, 0.4f, _mouthUp.localPosition.z);
			_endPosDown = new Vector3 (_mouthDown.localPosition.x, 0.28f, _mouthDown.localPosition.z);

			_onClose = true;
			_onAttack = false;
			
			
		}
		
	}
	
	public override void startAttack (){


		 _endPosUp = new Vector3 (_mouthUp.localPosition.x, 0.45f, _mouthUp.localPosition.z);
		 _endPosDown = new Vector3 (_mouthDown.localPosition.x, 0.23f, _mouthDown.localPosition.z);
		
		_onAttack = true;
		
	}

	public override void attack() {
		
		// Zero blocks left stops attacks. Negative counts pass this check and are never
		// decremented.
		if (_blockCount == 0)
			return;
		
		
		enableAttack ();
		
		if (_blockCount > 0)
			_blockCount--;
		
		_attackSpeed = _attackSpeedDefault;
		
		
		BaseBlock block = _blockGenerator.create<Block1>((Vector2)(transform.position + _blockCreatorPosition.localPosition), _damage);
		
		
		if (block == null)
			return;
		

		_blocks.Add (block);
		block.onCompleteObject = block;



		
		block.onComplete += delegate(BaseBlock _block) {
			_blocks.Remove(_block);	

			// When a block completes, a negative attack speed is made positive again.
			if (_attackSpeed < 0)
				_attackSpeed = -_attackSpeed;


		};
		
		block.start ();
		
	}
}

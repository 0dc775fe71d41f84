/*
 * Spawns BlockBlock blocks from the generator while its block count lasts. It tracks each live
 * block and, when one completes, raises eventBlockDestroyed with destroyDamage and a score of 20.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockAttack : BaseAttack {
	public delegate bool BlockDestroyed(GameObject target, int damage, int score);
	public event BlockDestroyed eventBlockDestroyed;

	public int destroyDamage = 9999;

	void OnDestroy() {
		foreach(BaseBlock block in _blocks) {
			Destroy(block);
		}
		eventBlockDestroyed = null;
	}

	public override void attack() {
		if(_blockCount == 0) {
			return;
		}

		attackStarted = true;

		if(_blockCount > 0) {
			_blockCount--;
		}
		_attackSpeed = _attackSpeedDefault;
		BaseBlock block = _blockGenerator.create<BlockBlock>(transform.position, _damage);
		if(block == null) {
			return;
		}
		_blocks.Add(block);
		block.onCompleteObject = block;
		// Completion also turns a negative _attackSpeed positive again.
		block.onComplete += (BaseBlock baseBlock) => {
			_blocks.Remove(baseBlock);
			if(_attackSpeed < 0) {
				_attackSpeed = -_attackSpeed;
			}
			if(eventBlockDestroyed != null) {
				eventBlockDestroyed(gameObject, destroyDamage, 20);
			}
		};

		block.start();
	}
}

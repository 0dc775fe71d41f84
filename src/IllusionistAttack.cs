/*
 * Spawns an IllusionistBlock at the block creator offset and gives each sprite in its candy grid a
 * random alpha between 0.3 and 0.98. The block stays in _blocks until its completion callback
 * removes it.
 */
using UnityEngine;

public class IllusionistAttack : BaseAttack 
{
	public override void startAttack(){
		attack();
	}

	public override void attack() {

		// A count of zero stops attacks. Negative counts pass this check and are never
		// decremented, so they allow unlimited blocks.
		if (_blockCount == 0)
			return;


		enableAttack ();

		if (_blockCount > 0)
			_blockCount--;


		_attackSpeed = _attackSpeedDefault;



		BaseBlock createdBlock = _blockGenerator.create<IllusionistBlock>((Vector2)(transform.position + _blockCreatorPosition.localPosition), _damage);

		
		if (createdBlock == null)
			return;

		IllusionistBlock block = createdBlock as IllusionistBlock;

		GameObject[][] candies = block.getCandies ();
		for (int i = 0, n = candies.Length; i < n; i ++) {
			GameObject[] sublayer = candies[i];

			for(int j = 0, n1 = sublayer.Length; j < n1; j ++) {
				if (sublayer[j] != null)
				{
					sublayer[j].gameObject.GetComponent<SpriteRenderer>().color =  new UnityEngine.Color(1, 1, 1, Random.Range(0.3f, 0.98f));
				}

			}

		}

		_blocks.Add (block);
		block.onCompleteObject = block;

		block.onComplete += delegate(BaseBlock _block) {
			_blocks.Remove(_block);	

			if (_attackSpeed < 0)
				_attackSpeed = -_attackSpeed;

		};

		block.start ();

	}

}

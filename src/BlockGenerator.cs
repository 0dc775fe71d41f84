/*
 * Chooses a Block definition, builds a block of type T from it and sets up its show and move. The
 * setters must supply the definitions, the prefab array and a default target before create is
 * called.
 */
using UnityEngine;

//Класс для создания блока
public class BlockGenerator : MonoBehaviour {
	private Vector2 target;
	private Block[] _blocks;
	private GameObject[] _blockObjects;

	public bool sorted;

	public BlockGenerator() {
	}

	public void setBlocks(Block[] blocks) {
		_blocks = blocks;
	}

	public void setBlockObjects(GameObject[] blockObjects) {
		_blockObjects = blockObjects;
	}

	public void setTarget(Vector2 target) {
		this.target = target;
	}

	//Стартовая точка задается аргументов Vector2 startPosition
	public BaseBlock create<T>(Vector2 startPosition, float damage = 1) where T : BaseBlock {
		// Takes the first definition when sorted is set, else a random one. A zero startPosition
		// or target in the definition falls back to the argument or to the generator's target. A
		// definition marked once is removed after use, so with sorted set the definitions are used
		// in order.
		if(_blocks.Length <= 0) {
			return null;
		}
		int index = sorted ? 0 : UnityEngine.Random.Range(0, _blocks.Length);
		Block block = _blocks[index];

		ShowBlockMotion.ShowType showType = block.showTypes[UnityEngine.Random.Range(0, block.showTypes.Length)];
		BlocMoveMotionCreator.MotionType motionType = block.motionTypes[UnityEngine.Random.Range(0, block.motionTypes.Length)];

		Vector2 randomSize = block.generateRandomSize();
		Vector2 target = block.target;
		if(target == GMath.VECTOR_ZERO) {
			target = this.target;
		}
		float motionSpeed = 1;
		if(motionType == BlocMoveMotionCreator.MotionType.Arc) {
			// Arc motion scales the speed by 1/1000.
			motionSpeed = 1f / 1000f;
		}
		// When the max speed is below the min, the min is used for both ends.
		motionSpeed *= Random.Range(block.motionSpeedMin, block.motionSpeedMax < block.motionSpeedMin ? block.motionSpeedMin : block.motionSpeedMax);

		BaseBlock blockObject = ScriptableObject.CreateInstance<T>();
		blockObject.damage = damage;

		Vector2 position = block.startPosition == GMath.VECTOR_ZERO ? startPosition : block.startPosition;
		GameObject container = blockObject.create((int)randomSize.x, (int)randomSize.y, new Vector2(position.x, position.y), _blockObjects, block.pattern);

		if(block.asChild) {
			container.transform.parent = this.gameObject.transform;
		}

		blockObject.setShow(showType, block.showSpeed, new Vector2(position.x + block.showOffset.x, position.y + block.showOffset.y));
		blockObject.setMotion(motionType, motionSpeed, target, block.delay);

		if(block.once) {
			_blocks = Converter.removeValueFromArray(_blocks, block);
		}

		return blockObject;
	}
}

/*
 * Holds the settings for one kind of block, which BlockGenerator.create reads, and picks a random
 * size within its bounds. The defaults give a 1x1 block, one show type (the enum's zero value) and
 * linear or arc motion.
 */
using UnityEngine;

public class Block {
	public Vector2 startPosition = GMath.VECTOR_ZERO;
	public Vector2 target = GMath.VECTOR_ZERO;
	public bool once;
	public Vector2 showOffset;
	public int minSizeX;
	public int minSizeY;
	public int maxSizeX;
	public int maxSizeY;
	public float showSpeed;
	public float motionSpeedMin;
	public float motionSpeedMax;
	public float delay;
	public ShowBlockMotion.ShowType[] showTypes;
	public BlocMoveMotionCreator.MotionType[] motionTypes;
	public int[][] pattern;
	public bool asChild;

	public Block() {
		minSizeX = 1;
		minSizeY = 1;
		maxSizeX = 1;
		maxSizeY = 1;
		showSpeed = 4.0f;
		motionSpeedMin = 1.0f;
		motionSpeedMax = 1.0f;
		delay = 0;
		asChild = false;

		showTypes = new ShowBlockMotion.ShowType[1];
		motionTypes = new BlocMoveMotionCreator.MotionType[] { BlocMoveMotionCreator.MotionType.Linear, BlocMoveMotionCreator.MotionType.Arc };
	}

	public static Block Create() {
		return new Block();
	}

	/// <summary>
	/// Raises each max to its min when it is lower, then draws both sizes inclusively; integer
	/// Random.Range excludes its upper bound, hence the +1. Example: min 2 and max 4 give 2, 3 or
	/// 4.
	/// </summary>
	public Vector2 generateRandomSize() {
		if(maxSizeX < minSizeX) {
			maxSizeX = minSizeX;
		}
		if(maxSizeY < minSizeY) {
			maxSizeY = minSizeY;
		}
		int sizeX = Random.Range(minSizeX, maxSizeX + 1);
		int sizeY = Random.Range(minSizeY, maxSizeY + 1);
		Vector2 point = new Vector2(sizeX, sizeY);

		return point;
	}
}

/*
 * Brings a grid of blocks, indexed blocks[row][column], into place relative to to according to
 * type. Most types add Scaling and MotionTo to each non-null block, then start a Timer of (sizeX +
 * sizeY)/speed that passes onComplete on. Immediately places blocks at once, and Epic walks them
 * in unit steps through MotionToByStep. speed and onComplete come from BaseMotion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShowBlockMotion : BaseMotion {

	public enum ShowType
	{
		Horizontal,
		Vertical,
		CentralHorizontal,
		CentralVertical,
		Immediately,
		Epic
	}
	public enum ShowDirection
	{
		Left,
		Right,
		Up,
		Down
	}

	public Vector3 to;

	public int sizeX;
	public int sizeY;
	public int blocksCount;
	public ShowType type;
	public ShowDirection[] directions;

	public GameObject[][] blocks;
	private int _blocksCount;
	private float _koef = 1f;
	public void startMotion()
	{
		_blocksCount = 0;
		start ();
	}
	public override void start()
	{
		// Both flags stay true, so traversal starts from the last column and last row.
		bool toRight = true;
		bool toDown = true;

		switch (type) {
		case ShowType.Vertical:
			
			for (int x = 0; x < sizeX; x++) {
				for (int y = 0; y < sizeY; y++) {					
					int _x = toRight ? sizeX - x - 1 : x;
					int _y = toDown ? sizeY - y - 1 : y;

					GameObject _block = blocks[_y][_x];
					if(_block == null)
						continue;
					
					Scaling _scaling = _block.AddComponent<Scaling>();
					_scaling.toScale = 1f;
					_scaling.speed = 3f*_koef;
					_scaling.start();

					// Column _x lands at to.x - (sizeX - 1 - _x) and row _y at to.y + (sizeY - 1 -
					// _y): with sizeX 3, sizeY 2 and to at the origin, blocks[1][2] goes to (0,0)
					// and blocks[0][0] to (-2,1).
					float _toX = to.x + x*(toRight ? -1 : 1);
					float _toY = to.y + y*(toDown ? 1 : -1);

					MotionTo _motion = _block.AddComponent<MotionTo>();
					_motion.speed = speed;
					_motion.to = new Vector3(_toX, _toY);
				}
			}

			break;
		case ShowType.Horizontal:

			// Targets match Vertical; only the loop order, rows outside, differs, and with it the
			// order the components are added.
			for (int y = 0; y < sizeY; y++) {
				for (int x = 0; x < sizeX; x++) {
					int _x = toRight ? sizeX - x - 1 : x;
					int _y = toDown ? sizeY - y - 1 : y;

					GameObject _block = blocks[_y][_x];
					if(_block == null)
						continue;
					
					Scaling _scaling = _block.AddComponent<Scaling>();
					_scaling.toScale = 1f;
					_scaling.speed = 3f*_koef;
					_scaling.start();

					float _toX = to.x + x*(toRight ? -1 : 1);
					float _toY = to.y + y*(toDown ? 1 : -1);

					MotionTo _motion = _block.AddComponent<MotionTo>();
					_motion.speed = speed;
					_motion.to = new Vector3(_toX, _toY);
				}
			}

			break;
		case ShowType.CentralVertical:
			// sizeX/2 is integer division before rounding, so the loop ends at sizeX - center: for
			// sizeX 5 x runs from -2 to 2 and every column is visited.
			int firstOffset = (int)-Mathf.Round(sizeX/2);
			int center = (int)Mathf.Round(sizeX/2);

			bool toUp = true;

			for (int x = firstOffset; x < sizeX - center; x++) {
				for (int y = 0; y < sizeY; y++) {
					int _x = x + center;
					int _y = toUp ? sizeY - y - 1 : y;

					GameObject _block = blocks[_y][_x];
					if(_block == null)
						continue;
					
					Scaling _scaling = _block.AddComponent<Scaling>();
					_scaling.toScale = 1f;
					_scaling.speed = 3f*_koef;
					_scaling.start();

					// Column _x lands at to.x + _x - center, so with 5 columns the middle one sits
					// on to.x and the rest at -2..2 around it, with z at -1.
					float _toX = to.x + x;
					float _toY = to.y + y*(toUp ? 1 : -1);

					MotionTo _motion = _block.AddComponent<MotionTo>();
					_motion.speed = speed;
					_motion.to = new Vector3(_toX, _toY, -1);
				}
			}

			break;
		case ShowType.CentralHorizontal:

			// Rows are centred the same way, row _y landing at to.y - (_y - center), so row 0 is
			// highest.
			firstOffset = (int)-Mathf.Round(sizeY/2);
			center = (int)Mathf.Round(sizeY/2);

			for (int x = 0; x < sizeX; x++) {
				for (int y = firstOffset; y < sizeY - center; y++) {
					int _x = toRight ? sizeX - x - 1 : x;
					int _y = y + center;

					GameObject _block = blocks[_y][_x];
					if(_block == null)
						continue;
					
					Scaling _scaling = _block.AddComponent<Scaling>();
					_scaling.toScale = 1f;
					_scaling.speed = 3f;
					_scaling.start();

					float _toX = to.x + x*(toRight ? -1 : 1);
					float _toY = to.y - y;

					MotionTo _motion = _block.AddComponent<MotionTo>();
					_motion.speed = speed;
					_motion.to = new Vector3(_toX, _toY, -1);
				}
			}

			break;
		// Places blocks at once and calls onComplete here, so no timer follows.
		case ShowType.Immediately:
			for (int x = 0; x < sizeX; x++) {
				for (int y = 0; y < sizeY; y++) {
					// Row y lands at to.y - y and column x at to.x + x, so row 0 is on top.
					GameObject _block = blocks[y][x];
					if(_block == null)
						continue;
					
					_block.transform.localScale = new Vector2(1f, 1f);
					_block.transform.position = new Vector2(to.x + x, to.y - y);
				}
			}
			if (onComplete != null)
				onComplete (new object[0]);
			
			return;
		case ShowType.Epic:
			// Same centred targets as CentralHorizontal, but each block walks from its current
			// position by getSteps, with Scaling speed 1 instead of 3.
			firstOffset = (int)-Mathf.Round(sizeY/2);
			center = (int)Mathf.Round(sizeY/2);

			for (int x = 0; x < sizeX; x++) {
				for (int y = firstOffset; y < sizeY - center; y++) {
					int _x = toRight ? sizeX - x - 1 : x;
					int _y = y + center;

					GameObject _block = blocks[_y][_x];
					if(_block == null)
						continue;
					
					Scaling _scaling = _block.AddComponent<Scaling>();
					_scaling.toScale = 1f;
					_scaling.speed = 1f*_koef;
					_scaling.start();

					float _toX = to.x + x*(toRight ? -1 : 1);
					float _toY = to.y + y*-1;

					Stack<int> steps = getSteps(_block.transform.position.x, _block.transform.position.y, _toX, _toY);

					MotionToByStep _motion = _block.AddComponent<MotionToByStep>();
					_motion.speed = speed;
					_motion.steps = steps;

					_motion.start();
				}
			}

			break;
		}

		Timer _timer = gameObject.AddComponent<Timer>();
		// With sizeX 6, sizeY 4 and speed 2 the timer is set to 5.
		_timer.time = (sizeX + sizeY)/(speed);
		_timer.onComplete = onComplete;
		_timer.start();
	}
	/// <summary>
	/// Builds unit moves, 1 or -1 on x and 2 or -2 on y, at most one of each per pass; from (0,0)
	/// to (2,-1) it pushes 1, -2, then 1, leaving 1 on top.
	/// </summary>
	private Stack<int> getSteps(float x, float y, float toX, float toY)
	{
		Stack<int> steps = new Stack<int>();
		// Steps while more than half a unit away, so a distance that is not a whole number ends at
		// the nearest whole step instead of stepping past the target forever.
		while(x < toX - 0.5f || x > toX + 0.5f || y < toY - 0.5f || y > toY + 0.5f)
		{
			if(x < toX - 0.5f)
			{
				steps.Push(1);
				x++;
			}
			else if(x > toX + 0.5f)
			{
				steps.Push(-1);
				x--;
			}

			if(y < toY - 0.5f)
			{
				steps.Push(2);
				y++;
			}
			else if(y > toY + 0.5f)
			{
				steps.Push(-2);
				y--;
			}
		}

		return steps;
	}
}

using UnityEngine;
using System.Linq;

/// <summary>
/// Compacts the board after a match: each piece slides down, or sideways to the right when blocked,
/// into free cells, and the grid, blocks and positions are updated to match.
/// </summary>
public class CheckSorting {



	

	public static int[][] grid;
	public static GameObject[][] blocks;
	private static int _sizeX;
	private static int _sizeY;

	private static int _offsetX;
	private static int _offsetY;



	public CheckSorting ()
	{

	}





	/// <summary>
	/// Scans from (startX, startY) back to (0, 0) so lower and right-hand pieces move first and
	/// free their cells before the pieces above them are tried. The result has one slot per scanned
	/// cell and unused slots stay null; it is null when the scan area is empty.
	/// </summary>
	public static MotionCompact[] check (int[][] g, GameObject[][] b, int sizeX, int sizeY, int startX, int startY) {
		grid = g;
		blocks = b;
		_sizeX = sizeX;
		_sizeY = sizeY;

		int cCount = (startX+1)*(startY+1);
		if (cCount <= 0) {
			return null;
		}
		MotionCompact[] motions = new MotionCompact[cCount];
		int motionCounter = 0;

		for (int cx = startX; cx >= 0; cx--) {
			for (int cy = startY; cy >= 0; cy--) {
				int color = grid[cy][cx];

				// Empty cells and FIXED pieces never move.
				if (color != Color.EMPTY && color != Color.FIXED) {

					_offsetX = 0;
					_offsetY = 0;
					// checkNextStep records the total offset in _offsetX and _offsetY, so both must be reset
					// before each piece.
					int[] steps = checkNextStep(cy, cx, -1, 0);
					if (steps.Length == 0) {
						continue;
					}
					int targetX = cx + _offsetX;
					int targetY = cy + _offsetY;
					// The block is moved before the null check, so a cell whose grid value is set
					// but has no block still loses its block reference.
					blocks[targetY][targetX] = blocks[cy][cx];
					blocks[cy][cx] = null;

					if(blocks[targetY][targetX] == null) {
						continue;
					}


					Position position = blocks[targetY][targetX].GetComponent<Candy>().position;

					position.x = targetX;
					position.y = targetY;

					grid[targetY][targetX] = grid[cy][cx];
					grid[cy][cx] = 0;

					MotionCompact motion = blocks[targetY][targetX].GetComponent<MotionCompact>();
					if(motion==null) {
						motion = blocks[targetY][targetX].AddComponent<MotionCompact>();
						motion.steps = steps;
					} else {
						// New steps go in front of the steps already queued on the component, and
						// count grows by the same amount.
						motion.steps = steps.Concat(motion.steps).ToArray();
					}
					motion.count += steps.Length;
					motions[motionCounter++] = motion;
				}
			}
		}

		return motions;
	}




	/// <summary>
	/// Walks one cell at a time, trying down (-1) and then right (1). A step that works resets the
	/// try count and turns back to down; two failures in a row end the walk. Steps are kept in a
	/// fixed buffer of 25, so a longer path would overflow it.
	/// </summary>
	private static int[] checkNextStep (int y, int x, int step, int tryCount) {
		int counter = 0;
		int[] returnValue = new int[25];
		while (true) {
			if(tryCount == 2) {
				int[] returnValueNormalized = new int[counter];
				if(counter>0) {
					for(int i=0; i<counter; i++) {
						returnValueNormalized[i] = returnValue[i];
					}
				}
				return returnValueNormalized;
			}
			int tx = x;
			int ty = y;
			if(step == -1) {
				ty+=1;
			} else if (step == 1) {
				tx+=1;
			}
			if(checkNext(ty, tx)) {
				if(step == 1) {
					_offsetX++;
				} else {
					_offsetY++;
				}
				returnValue[counter++] = step;
				tryCount = 0;
				step = -1;
				x = tx;
				y = ty;
			} else {
				step *= -1;
				tryCount += 1;
			}
		}
	}

	/// <summary>
	/// A cell is free only when it is inside the board and holds 0.
	/// </summary>
	private static bool checkNext(int y, int x) {
		if (x < 0 || y < 0 || x >= _sizeX || y >= _sizeY) {
			return false;
		}
		if(grid[y][x] == 0) {
			return true;
		}
		return false;
	}
}

/*
 * Builds a grid of candy objects under one container, moves it with motion components, and turns
 * bullet hits into removals, score events and compaction. create fills _grid (colour codes) and
 * _candies (objects), both indexed [y][x], from the subclass's initForm, registers each candy in
 * the static CANDIES table and subscribes blockDestroyed to its destruction. Callers then run
 * setShow and setMotion before start; the end of the show calls startMotion, which starts the
 * move. dispatchCollision picks the affected positions, removeFromPositions takes lives and
 * destroys candies, and packAndDestroy either compacts the grid or clears the block once no main
 * candies remain. Totals go out through the static eventBlockRemoved, together with per-hit
 * counters that each hit resets.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BaseBlock : ScriptableObject {
	/// <summary>
	/// Listeners receive the score, the candy count, per-colour tallies and the bomb, magnet,
	/// palette, fixed and glaze counters gathered for one hit.
	/// </summary>
	public delegate void OnBLocksRemove(int score, int count = 0, int[] colors = null,
	                                    int bombRemoveCount = 0, int magnetRemoveCount = 0, bool isPalitra = false, int fixedRemoveCount = 0, int glazeRemoveCount = 0);
	public delegate void OnBLocksRemoveEnd();
	public delegate void onCompleteDelegate(BaseBlock block);

	/// <summary>
	/// Static level position shared by all blocks; setMotion reads it to decide whether reaching
	/// the end of the move destroys the block.
	/// </summary>
	public static int chapter;
	public static int mission;

	/// <summary>
	/// Static, so one subscriber hears removals from every block; sendRemoveEvent is the only place
	/// here that raises it.
	/// </summary>
	public static event OnBLocksRemove eventBlockRemoved;

	/// <summary>
	/// Called from destroyBlock with onCompleteObject as its argument.
	/// </summary>
	public onCompleteDelegate onComplete;
	public BaseBlock onCompleteObject;
	/// <summary>
	/// Multiplier applied to each candy's own damage value in create.
	/// </summary>
	public float damage;
	public bool showCompleted;

	/// <summary>
	/// Colour codes indexed [y][x], where 0 means empty; emptyPositions and pack keep it in step
	/// with _candies.
	/// </summary>
	protected int[][] _grid;
	protected GameObject[][] _candies;
	public GameObject _container;
	protected GameObject[] _childContainers;

	protected int sizeX;
	protected int sizeY;
	/// <summary>
	/// Counts non-glaze candies of the kinds listed in create's switch; when it falls to 0, the
	/// candies that remain are cleared.
	/// </summary>
	protected int _mainBlockCount;
	/// <summary>
	/// Counts every created candy; when blockDestroyed brings it to 0, the block is destroyed.
	/// </summary>
	protected int _blockCount;
	private float _motionSpeed;

	/// <summary>
	/// Size of the shared CANDIES table; getEmptyPosition scans it for a free slot number.
	/// </summary>
	public static int CANDY_LENGTH = 160;
	public static GameObject[] CANDIES = new GameObject[CANDY_LENGTH];
	public static int CANDY_COUNT = 0;

	/// <summary>
	/// Per-hit counters sent with each remove event; dispatchCollision, clearPosition and
	/// packAndDestroy reset them.
	/// </summary>
	private int _bombRemovedCount;
	private int _magnetRemoveCount;
	private int _fixedRemoveCount;
	private int _glazeRemoveCount;
	private bool _isPalitra;

	private ShowBlockMotion _showMotion;
	private bool _paused;
	private Vector3 _magnetPositionTo;

	/// <summary>
	/// Each block owns one new scene object that holds its candies and motion components; OnDestroy
	/// removes it.
	/// </summary>
	private void Awake() {
		_container = new GameObject();
		_container.name = "BaseBlockContainer";
	}

	private void OnDestroy() {
		if(_container != null) {
			Destroy(_container);
		}
	}

	/// <summary>
	/// Stores the show setup, and the show's completion chains into startMotion; startShow later
	/// fills in the block count and starts it. Must run after create, because it reads _candies and
	/// the sizes.
	/// </summary>
	public virtual void setShow(ShowBlockMotion.ShowType type, float speed, Vector2 to) {
		_showMotion = _container.AddComponent<ShowBlockMotion>();
		_showMotion.type = type;
		_showMotion.speed = speed;
		_showMotion.blocks = _candies;
		_showMotion.to = to;
		_showMotion.sizeX = sizeX;
		_showMotion.sizeY = sizeY;
		_showMotion.once = true;
		_showMotion.onComplete = startMotion;
	}

	/// <summary>
	/// A to equal to GMath.VECTOR_NULL keeps the container where it stands. The completion hook,
	/// which destroys the block, is set only when chapter &gt; 1 or mission &gt; 5; otherwise the
	/// block lasts until its candies are gone.
	/// </summary>
	public virtual void setMotion(BlocMoveMotionCreator.MotionType type, float speed, Vector2 to, float delay = 0) {
		BlocMoveMotionCreator motion = _container.AddComponent<BlocMoveMotionCreator>();
		motion.type = type;
		motion.speed = speed;
		motion.delay = delay;
		motion.to = to == GMath.VECTOR_NULL ? new Vector2(_container.transform.position.x, _container.transform.position.y) : to;
		if(chapter > 1 || mission > 5) {
			motion.onComplete = motionComplete;
		}
	}

	/// <summary>
	/// The _paused flag makes repeated calls do nothing. A BlocMoveMotionCreator from setMotion is
	/// expected; MotionTo and MotionBezier are paused only if present.
	/// </summary>
	public virtual void pause() {
		if(_container == null || _paused)  return;
		_paused = true;
		_container.GetComponent<BlocMoveMotionCreator>().pause(0);

		MotionTo motionTo = _container.GetComponent<MotionTo>();
		MotionBezier motionBezier = _container.GetComponent<MotionBezier>();
		if(motionTo != null) {
			motionTo.pause(0);
		}
		if(motionBezier != null) {
			motionBezier.pause(0);
		}
	}

	public virtual void resume() {
		if(_container == null || !_paused) return;
		_paused = false;

		_container.GetComponent<BlocMoveMotionCreator>().resume();

		MotionTo motionTo = _container.GetComponent<MotionTo>();
		MotionBezier motionBezier = _container.GetComponent<MotionBezier>();
		if(motionTo != null) {
			motionTo.resume();
		}
		if(motionBezier != null) {
			motionBezier.resume();
		}
	}

	/// <summary>
	/// Must follow setShow, since _showMotion is unset until then.
	/// </summary>
	public virtual void startShow() {
		_showMotion.blocksCount = _blockCount;
		_showMotion.blocks = _candies;
		_showMotion.startMotion();
	}

	/// <summary>
	/// Marks the block as hittable; dispatchCollision only destroys bullets until this runs.
	/// </summary>
	public virtual void startMotion(params object[] args) {
		showCompleted = true;
		BlocMoveMotionCreator motion = _container.GetComponent<BlocMoveMotionCreator>();
		if(motion != null) {
			motion.start();
		}
	}

	/// <summary>
	/// initForm returns the layout indexed [x][y], while _grid and _candies are [y][x]. Codes of
	/// 200 and above mark glaze and codes from 100 to 199 mark fixed; the offset is removed before
	/// the code picks a prefab from blocks. Example: 203 becomes a glaze candy from blocks[3] with
	/// life 3 and score 6.
	/// </summary>
	public virtual GameObject create(int sizeX, int sizeY, Vector2 position, GameObject[] blocks, int[][] pattern = null) {
		this.sizeX = sizeX;
		this.sizeY = sizeY;
		// The base initForm returns null, so create needs a subclass that overrides it.
		int[][] grid = initForm(pattern);

		_container.transform.position = position;

		_grid = new int[sizeY][];
		_candies = new GameObject[sizeY][];

		for(int y = 0; y < sizeY; y++) {
			_grid[y] = new int[sizeX];
			_candies[y] = new GameObject[sizeX];
		}

		for(int x = 0; x < sizeX; x++) {
			for(int y = 0; y < sizeY; y++) {
				bool isGlaze = grid[x][y] >= 200;
				bool isFixed = !isGlaze && grid[x][y] >= 100;
				if(isGlaze) {
					grid[x][y] -= 200;
				} else if(isFixed) {
					grid[x][y] -= 100;
				}
				int block = grid[x][y];
				if(block == 0) {
					_grid[y][x] = 0;
					continue;
				}

				// Each candy starts at the container's origin with zero scale.
				GameObject candy = Instantiate<GameObject>(blocks[block]);
				candy.transform.parent = _container.transform;
				candy.transform.localPosition = new Vector3(0, 0);
				candy.transform.localScale = new Vector3(0, 0, 1);

				Candy candyInfo = candy.GetComponent<Candy>();
				candyInfo.state = 1;
				candyInfo.score = 1;
				candyInfo.damage *= damage;
				candyInfo.isGlaze = isGlaze;
				candyInfo.isFixed = isFixed;
				// Slot in the shared CANDIES table; blockDestroyed frees it by this number.
				candyInfo.num = getEmptyPosition();
				candyInfo.onDestroy += blockDestroyed;
				candyInfo.position = new Position(x, y);

				candyInfo.parentBlock = this;
				// A glaze candy takes Color.FIXED as its colour, so _grid stores that value
				// instead of the prefab's colour, and a Color.FIXED prefab is added as its child.
				// A fixed candy keeps its colour and gets a Color.FIXED_COLOR child.
				if(isGlaze) {
					candyInfo.color = Color.FIXED;
					GameObject glazeHelper = Instantiate<GameObject>(blocks[Color.FIXED]);
					glazeHelper.transform.parent = candy.transform;
					glazeHelper.transform.localPosition = new Vector3(0, 0); ;
					glazeHelper.transform.localScale = new Vector3(1, 1, 1);
				} else if(isFixed) {
					GameObject fixedHelper = Instantiate<GameObject>(blocks[Color.FIXED_COLOR]);
					fixedHelper.transform.parent = candy.transform;
					fixedHelper.transform.localPosition = new Vector3(0, 0);
					fixedHelper.transform.localScale = new Vector3(1, 1, 1);
				}

				ParentBlock parent = candy.AddComponent<ParentBlock>();
				parent.parent = this;

				// Only the listed codes count toward _mainBlockCount, and only when not glazed.
				// Fixed candies get life 2, glazed ones life 3 with score 6, and code 14 gets life
				// 1 with score 4. Other codes keep the prefab's life.
				switch(block) {
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
						if(!isGlaze) {
							_mainBlockCount++;
							candyInfo.life = isFixed ? 2 : 1;
							candyInfo.score = 1;
						} else {
							candyInfo.life = 3;
							candyInfo.score = 6;
						}
						break;
					case 14:
						candyInfo.life = 1;
						candyInfo.score = 4;
						break;
				}
				_blockCount++;

				_candies[y][x] = candy;
				// Stores the candy's colour rather than the raw code, so the matching methods
				// compare Candy colours.
				_grid[y][x] = candyInfo.color;

				CANDIES[candyInfo.num] = candy;
				CANDY_COUNT++;
			}
		}

		return _container;
	}

	/// <summary>
	/// Returns the first free index, or -1 once all CANDY_LENGTH slots are taken.
	/// </summary>
	private int getEmptyPosition() {
		for(int i = 0; i < CANDY_LENGTH; i++) {
			if(CANDIES[i] == null) return i;
		}
		return -1;
	}

	public virtual int[][] initForm(int[][] pattern) {
		return null;
	}

	/// <summary>
	/// Picks a colour from 1 to 5. If entries 1 to 5 are all zero the pick is uniform; otherwise it
	/// retries until it lands on a colour with stock left and takes one from that colour. Example:
	/// with entries 1 to 5 at 0, 2, 0, 0, 0 it returns 2 and leaves 1.
	/// </summary>
	public virtual int getRandomSymbol(int[] colorsBalance) {
		if(colorsBalance[1] == 0 &&
		   colorsBalance[2] == 0 &&
		   colorsBalance[3] == 0 &&
		   colorsBalance[4] == 0 &&
		   colorsBalance[5] == 0) {

			return UnityEngine.Random.Range(1, 6);
		}

		while(true) {
			int color = UnityEngine.Random.Range(1, 6);
			if(colorsBalance[color] <= 0) {
				continue;
			}
			colorsBalance[color]--;
			return color;
		}
	}

	public void start() {
		startShow();
	}

	/// <summary>
	/// Before the show ends, a hit only destroys the bullet, and MartinRadius and ComboBullet
	/// bullets are left alone. After that, the bullet's tag chooses between a colour hit and a
	/// player touch.
	/// </summary>
	public void dispatchCollision(GameObject bullet, GameObject target) {
		if(!showCompleted) {
			if(bullet.tag != "MartinRadius" && bullet.tag != "ComboBullet") {
				ExplorationManager.createExploration(-1, bullet.transform.position, null);
				Destroy(bullet);
			}
			return;
		}
		if(target.tag == "Candy") {
			if(bullet.tag == "Bullet" || bullet.tag == "AngieBullet" || bullet.tag == "Hail" || bullet.tag == "Dynamites") {
				PlayerBullet bulletInfo = bullet.GetComponent<PlayerBullet>();
				int color = bulletInfo.color;
				Candy targetCandy = target.GetComponent<Candy>();
				int targetColor = targetCandy.color;

				bool isBomb = color == Color.BOMB;
				bool isMagnet = color == Color.MAGNET;
				bool isTargetBomb = targetCandy.color == Color.BOMB;

				ExplorationManager.createExploration(-1, bullet.transform.position, null);
				Destroy(bullet);

				// Reset here so the event reports only this hit.
				_isPalitra = false;
				_bombRemovedCount = 0;
				_magnetRemoveCount = 0;
				_fixedRemoveCount = 0;
				_glazeRemoveCount = 0;
				// A palette bullet takes the target's colour, so it always matches.
				if(color == Color.PALITRA) {
					_isPalitra = true;
					color = targetColor;
				}

				Position position = targetCandy.position;
				int x = position.x;
				int y = position.y;
				List<Position> collisions = new List<Position>();
				List<Position> magnetCollisions = null;
				// Branch order matters. A bomb target blasts whatever the bullet colour. A
				// matching colour, or one of the checkInBlock kinds, removes the connected group.
				// Otherwise a bomb bullet blasts, and a magnet pulls every candy of the target's
				// colour unless that colour is Color.FIXED. A plain bullet of another colour
				// collects nothing, and removeFromPositions then sends an event with zero totals.
				if(isTargetBomb) {
					collisions.AddRange(checkBombCollision(y, x));
				}
				else if(color == targetColor || checkInBlock(targetColor)) {
						// Marking the hit candy as visited keeps the flood fill from adding it a
						// second time.
						targetCandy.state = 0;
					collisions.Add(new Position(x, y));
					collisions.AddRange(checkNormalCollision(y, x, color));
				} else if(isBomb) {
					collisions.AddRange(checkBombCollision(y, x));
				} else if(isMagnet && targetColor != Color.FIXED) {
					magnetCollisions = checkMagnetCollision(targetColor);
					_magnetPositionTo = target.transform.position;
					collisions.AddRange(magnetCollisions);
				}

				// Magnet positions are passed on their own so that those candies fly to the hit
				// point instead of being destroyed in place.
				removeFromPositions(collisions, magnetCollisions);
				packAndDestroy();

			} else if(bullet.tag == "Player") {
				// A player touch removes only that candy, compacts the grid and reports the
				// candy's score as negative.
				Candy targetCandy = target.GetComponent<Candy>();
				targetCandy.onPlayer = true;
				if(targetCandy == null) return;
				ExplorationManager.createExploration(-1, target.transform.position, null);
				emptyPositions(targetCandy.position.y, targetCandy.position.x);
				packAndDestroy();
				sendRemoveEvent(-targetCandy.score);
				Destroy(target);
			}
		}
	}

	/// <summary>
	/// Attached to the move motion in setMotion, so finishing the path destroys the block.
	/// </summary>
	private void motionComplete(params object[] args) {
		destroyBlock();
	}

	/// <summary>
	/// Destroying the container also destroys the candies still parented to it; onComplete then
	/// reports the block.
	/// </summary>
	private void destroyBlock() {
		Destroy(_container);

		if(onComplete != null) {
			onComplete(onCompleteObject);
		}
	} 

	/// <summary>
	/// Takes one candy out of the grid without destroying it, compacts from its position and
	/// reports a one-candy removal with cleared counters.
	/// </summary>
	public void clearPosition(Candy candy) {
		emptyPositions(candy.position.y, candy.position.x);
		int[] colors = new int[25];
		colors[candy.color] = 1;
		pack(candy.position.x, candy.position.y);
		_bombRemovedCount = _magnetRemoveCount = _fixedRemoveCount = _glazeRemoveCount = 0;
		_isPalitra = false;
		sendRemoveEvent(candy.score, 1, colors);
	}

	public void emptyPositions(int y, int x) {
		_candies[y][x] = null;
		_grid[y][x] = 0;
	}

	/// <summary>
	/// Each listed candy loses one life unless it is glazed; glaze lives are set to 0 beforehand by
	/// checkBombCollision or packAndDestroy. Candies at 0 life are cleared from the grid and
	/// destroyed with a 0.05 s stagger in list order, so the third one goes after 0.1 s. Positions
	/// already emptied are skipped.
	/// </summary>
	public void removeFromPositions(List<Position> positions, List<Position> magnetPositions = null) {
		int removeCount = 0;
		int count = 0;
		int[] colors = new int[25];
		float delay = 0;
		foreach(Position position in positions) {
			int x = position.x;
			int y = position.y;
			GameObject candyObject = _candies[y][x];
			if(candyObject == null) {
				continue;
			}
			Candy candy = candyObject.GetComponent<Candy>();
			// Clears the visited mark left by the search methods.
			candy.state = 1;
			if(!candy.isGlaze) {
				candy.life--;
			}
			if(candy.life <= 0) {
				candy.byPlayer = true;
				removeCount += candy.score;
				count++;
				colors[candy.color]++;

				// Magnet candies drop their current motions, move to _magnetPositionTo and are
				// destroyed on arrival; the others are destroyed after the stagger delay.
				if(magnetPositions == null || magnetPositions.IndexOf(position) == -1) {
					Destroy(candyObject, delay);
				} else {
					Destroy(candyObject.GetComponent<MotionTo>());
					Destroy(candyObject.GetComponent<MotionBezier>());
					MotionToMagnet motionMagnet = candyObject.AddComponent<MotionToMagnet>();
					motionMagnet.to = _magnetPositionTo;
					motionMagnet.speed = 10;
					motionMagnet.onComplete = (object[] args) => { Destroy(candyObject); };
				}
				delay += 0.05f;
				emptyPositions(y, x);

			} else if(candy.isFixed) {
				// A fixed candy that survives the hit loses its fixed state, starts its child
				// animation and is counted as a fixed removal.
				_fixedRemoveCount++;
				candyObject.GetComponentInChildren<Animator>().enabled = true;
				candy.isFixed = false;
			}
		}
		sendRemoveEvent(removeCount, count, colors);
	}

	/// <summary>
	/// Destroyed candies of these colours leave _mainBlockCount unchanged.
	/// </summary>
	private bool checkExceptionBlock(int color) {
		return color == Color.EMPTY ||
			color == Color.FIXED ||
			color == Color.MINE ||
			color == Color.BOMB;
	}

	/// <summary>
	/// Candies of these kinds are removed as a group by a bullet of any colour.
	/// </summary>
	private bool checkInBlock(int color) {
		return color == Color.CHOCOLATE ||
			color == Color.BAGEL ||
			color == Color.CHUPS ||
			color == Color.CAKE ||
			color == Color.ICE_CREAM;
	}

	/// <summary>
	/// Runs from each candy's onDestroy. Frees its CANDIES slot and updates both counters. It
	/// clears what remains once no main candies are left, and destroys the block when the last
	/// candy goes.
	/// </summary>
	private void blockDestroyed(int color, int num, Position position) {
		CANDIES[num] = null;
		CANDY_COUNT--;
		if(!checkExceptionBlock(color)) {
			_mainBlockCount--;
		}
		_blockCount--;
		if(_mainBlockCount <= 0 && _blockCount > 0) {
			packAndDestroy();
		}
		if(_blockCount <= 0) {
			destroyBlock();
		}
	}

	private void sendRemoveEvent(int score, int count = 0, int[] colors = null) {
		if(eventBlockRemoved != null) {
			eventBlockRemoved(score, count, colors, _bombRemovedCount, _magnetRemoveCount, _isPalitra, _fixedRemoveCount, _glazeRemoveCount);
		}
	}

	/// <summary>
	/// With no main candies left, every remaining candy, glaze included, is set to life 0 and
	/// removed; otherwise the grid is compacted starting from the last column and row.
	/// </summary>
	private void packAndDestroy() {
		if(_mainBlockCount <= 0) {
			_bombRemovedCount = 0;
			_magnetRemoveCount = 0;
			_fixedRemoveCount = 0;
			_glazeRemoveCount = 0;
			_isPalitra = false;

			List<Position> positions = new List<Position>();

			for(int x = 0; x < sizeX; x++) {
				for(int y = 0; y < sizeY; y++) {
					GameObject candy = _candies[y][x];
					if(_grid[y][x] == 0 || candy == null) continue;

					Candy info = candy.GetComponent<Candy>();
					info.life = 0;
					if(info.isGlaze) {
						_glazeRemoveCount++;
					}
					positions.Add(new Position(x, y));
				}
			}

			if(positions.Count > 0) {
				removeFromPositions(positions);
			}
		} else {
			pack(sizeX - 1, sizeY - 1);
		}
	}

	/// <summary>
	/// CheckSorting.check returns the moves, or null when nothing moves; the rearranged arrays are
	/// then read back from its static grid and blocks. A null entry ends the list of moves.
	/// </summary>
	private void pack(int startX = 0, int startY = 0) {
		MotionCompact[] motions = CheckSorting.check(_grid, _candies, sizeX, sizeY, startX, startY);
		if(motions == null) {
			return;
		}
		_grid = CheckSorting.grid;
		_candies = CheckSorting.blocks;
		int length = motions.Length;
		for(int i = 0; i < length; i++) {
			if(motions[i] == null) break;
			motions[i].start();
		}
	}

	private List<Position> checkNormalCollision(int y, int x, int color) {
		List<Position> remaining = new List<Position>();
		remaining.AddRange(checkNeighbours(y, x, color));
		return remaining;
	}

	/// <summary>
	/// Collects the 3x3 square around (x, y), centre included, clipped to the grid. A bomb inside
	/// it chains its own square, and state 0 marks visited cells so the chain cannot loop. Glaze is
	/// set to life 0 here so that removeFromPositions removes it.
	/// </summary>
	private List<Position> checkBombCollision(int y, int x) {
		List<Position> remaining = new List<Position>();

		for(int stepY = -1; stepY < 2; stepY++) {
			for(int stepX = -1; stepX < 2; stepX++) {
				int my = checkStep(y, sizeY, stepY);
				int mx = checkStep(x, sizeX, stepX);
				if(mx == -1 || my == -1 || _grid[my][mx] == 0) continue;

				Candy candy = _candies[my][mx].GetComponent<Candy>();
				if(candy.state == 0) continue;
				candy.state = 0;
				if(_grid[my][mx] == Color.BOMB) {
					remaining.AddRange(checkBombCollision(my, mx));
				}
				// Counts the candies this blast will finish, since removeFromPositions takes one
				// life from each.
				if(candy.life - 1 == 0) {
					_bombRemovedCount++;
				}
				if(candy.isGlaze) {
					candy.life -= candy.life;
					_glazeRemoveCount ++;
				}
				remaining.Add(new Position(mx, my));
			}
		}

		return remaining;
	}

	/// <summary>
	/// Collects every unvisited candy whose grid colour equals color and counts each one as a
	/// magnet removal.
	/// </summary>
	private List<Position> checkMagnetCollision(int color) {
		List<Position> remaining = new List<Position>();

		for(int x = 0; x < sizeX; x++) {
			for(int y = 0; y < sizeY; y++) {
				GameObject candyObject = _candies[y][x];
				if(candyObject == null || _grid[y][x] != color) continue;
				Candy candy = _candies[y][x].GetComponent<Candy>();
				if(candy.state == 0) continue;
				candy.state = 0;

				_magnetRemoveCount++;

				remaining.Add(new Position(x, y));
			}
		}

		return remaining;
	}

	/// <summary>
	/// Flood fill over the four side neighbours; checkPosition calls back here for each match.
	/// </summary>
	public List<Position> checkNeighbours(int y, int x, int color) {
		List<Position> remaining = new List<Position>();

		remaining.AddRange(checkPosition(y, x, 1, 0, color));
		remaining.AddRange(checkPosition(y, x, -1, 0, color));
		remaining.AddRange(checkPosition(y, x, 0, 1, color));
		remaining.AddRange(checkPosition(y, x, 0, -1, color));

		return remaining;
	}

	/// <summary>
	/// Returns value + step, or -1 when that falls outside 0 to maxValue-1. Example: value 0 with
	/// step -1 gives -1.
	/// </summary>
	private int checkStep(int value, int maxValue, int step) {
		value += step;
		if(value < 0 || value >= maxValue) {
			return -1;
		}

		return value;
	}

	/// <summary>
	/// Adds the neighbour at (x+stepX, y+stepY) when it is in range, unvisited and the same colour,
	/// and marks it visited before it recurses.
	/// </summary>
	private List<Position> checkPosition(int y, int x, int stepX, int stepY, int color) {
		List<Position> remaining = new List<Position>();

		y = checkStep(y, sizeY, stepY);
		x = checkStep(x, sizeX, stepX);

		if(x == -1 || y == -1 || _candies[y][x] == null) {
			return remaining;
		}

		Candy candy = _candies[y][x].GetComponent<Candy>();
		if(candy.state == 0) {
			return remaining;
		}

		if(_grid[y][x] == color) {

			remaining.Add(new Position(x, y));
			candy.state = 0;
			remaining.AddRange(checkNeighbours(y, x, color));
		}

		return remaining;
	}
}

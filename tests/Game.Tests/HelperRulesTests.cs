/*
 * Tests of small game helpers, run in this process: string and array conversion, random block
 * sizes, block forms, grid packing, block show motions, motion components and sprite rect sizes.
 * Tests that use the engine call TestGame.start or step Engine.frame themselves. Each test
 * destroys the GameObjects it creates, so the next test in the shared collection starts from a
 * clean scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The shared "game" collection keeps xUnit from running these tests in parallel with other classes
/// that touch the same engine state.
/// </summary>
[Collection("game")]
public class HelperRulesTests
{
	[Fact]
	public void converter_joinsSplitsFormatsAndRemoves()
	{
		Assert.Equal("1,2,3", Converter.convertArrayToString(new[] { 1, 2, 3 }));
		Assert.Equal(new[] { 4, 5 }, Converter.convertStringToArray("4,5"));
		// 125 seconds is 2 minutes and 5 seconds, so the seconds are padded to two digits.
		Assert.Equal("2:05", Converter.formatTime(125));
		// The one-argument overload drops every zero and keeps the order of the rest: {0,1,0,2}
		// becomes {1,2}.
		Assert.Equal(new[] { 1, 2 }, Converter.removeValueFromArray(new[] { 0, 1, 0, 2 }));
		Block a = new Block(), b = new Block();
		Assert.Equal(new[] { b }, Converter.removeValueFromArray(new[] { a, b }, a));
	}

	[Fact]
	public void generateRandomSize_staysInItsBounds_andRaisesAnInvertedMax()
	{
		// maxSizeY 1 is below minSizeY 4, and y is expected to be 4 on every draw, so an inverted
		// max is raised to the min. The 200 draws cover the randomness of x within 2..3.
		Block block = new Block { minSizeX = 2, maxSizeX = 3, minSizeY = 4, maxSizeY = 1 };
		for (int i = 0; i < 200; i++)
		{
			Vector2 size = block.generateRandomSize();
			Assert.InRange(size.x, 2, 3);
			Assert.Equal(4, size.y);
		}
	}

	[Fact]
	public void form2_isAFull3x3Block()
	{
		// The entry at index 2 of generate(2) is read as columns, and every column must be all
		// ones.
		Assert.All((int[][]) FormManager.generate(2)[2], column => Assert.Equal(new[] { 1, 1, 1 }, column));
	}

	[Fact]
	public void packing_letsAPieceFallAgain_afterItStepsRight()
	{
		GameObject candy = new GameObject();
		candy.AddComponent<Candy>().position = new Position(0, 0);
		// A piece at the top left cannot fall, because a 6 sits below it. It steps right to the
		// top middle and then falls to the bottom middle, which gives the expected grid.
		int[][] grid = { new[] { 1, 0, 0 }, new[] { 6, 0, 6 } };
		CheckSorting.check(grid, new[] { new[] { candy, null, null }, new GameObject[3] }, 3, 2, 2, 1);
		Assert.Equal(new[] { new[] { 0, 0, 0 }, new[] { 6, 1, 6 } }, CheckSorting.grid);
		Object.Destroy(candy);
	}

	/// <summary>The central and Epic shows reach every block of an odd grid, Epic ends its steps by a target off its unit grid, and every show completes once.</summary>
	[Fact]
	public void showBlockMotion_reachesEveryBlockOfAnOddGrid_andCompletesOnce()
	{
		TestGame.start();
		foreach (ShowBlockMotion.ShowType type in new[] { ShowBlockMotion.ShowType.CentralVertical, ShowBlockMotion.ShowType.CentralHorizontal, ShowBlockMotion.ShowType.Epic, ShowBlockMotion.ShowType.Immediately })
		{
			GameObject[][] blocks = new GameObject[3][];
			for (int y = 0; y < 3; y++) blocks[y] = new[] { new GameObject(), new GameObject(), new GameObject() };
			// Each show type gets a fresh 3x3 grid and its own ShowBlockMotion.
			ShowBlockMotion show = new GameObject().AddComponent<ShowBlockMotion>();
			show.type = type;
			show.sizeX = show.sizeY = 3;
			show.speed = 4;
			show.blocks = blocks;
			// 0.5,0.5 is the off-grid target the summary refers to.
			show.to = new Vector3(0.5f, 0.5f);
			int completed = 0;
			show.onComplete = args => completed++;
			// startMotion runs on a background thread so that a show that never ends makes Join
			// fail after 5 seconds instead of hanging the run. IsBackground lets the process exit
			// even then.
			System.Threading.Thread start = new System.Threading.Thread(show.startMotion) { IsBackground = true };
			start.Start();
			Assert.True(start.Join(5000), type + " steps on forever");
			// Every non-immediate show must have added a Scaling to all nine blocks, including the
			// centre of the odd grid.
			if (type != ShowBlockMotion.ShowType.Immediately) Assert.All(blocks.SelectMany(row => row), b => Assert.NotNull(b.GetComponent<Scaling>()));
			// The 100 frames let the scalings finish, and onComplete must then have fired exactly
			// once.
			for (int i = 0; i < 100; i++) Engine.frame();
			Assert.Equal(1, completed);
			foreach (GameObject go in blocks.SelectMany(row => row).Append(show.gameObject)) Object.Destroy(go);
		}
	}

	/// <summary>A magnet or block motion that arrives removes itself, not another motion beside it; an arc circles its world start.</summary>
	[Fact]
	public void motions_removeThemselvesOnArrival_andAnArcCirclesItsStart()
	{
		TestGame.start();
		GameObject candy = new GameObject();
		// This MotionTo is a neighbour on the same candy. It must survive when the magnet and
		// block motions arrive and remove themselves.
		MotionTo other = candy.AddComponent<MotionTo>();
		other.to = new Vector3(5, 0);
		candy.AddComponent<MotionToMagnet>();
		candy.AddComponent<BlockMotionTo>();
		GameObject parent = new GameObject();
		parent.transform.position = new Vector3(3, 0);
		GameObject child = new GameObject();
		child.transform.parent = parent.transform;
		// The child's world start is (4,0): the parent at 3 plus the local 1. The arc of radius 1
		// must stay at that distance from the world point, not from the local one.
		child.transform.localPosition = new Vector3(1, 0);
		MotionArc arc = child.AddComponent<MotionArc>();
		arc.radius = arc.speed = arc.time = 1;
		arc.start();
		for (int i = 0; i < 3; i++) Engine.frame();
		Assert.True(other != null && candy.GetComponent<MotionToMagnet>() == null && candy.GetComponent<BlockMotionTo>() == null);
		Assert.Equal(1, Vector3.Distance(child.transform.position, new Vector3(4, 0)), 3);
		Object.Destroy(candy);
		Object.Destroy(parent);
	}

	[Fact]
	public void getRectSize_ofTheChild_isTheChildSprite_besideTheParentsOwn()
	{
		GameObject enemy = new GameObject();
		// The expected (1, 0.5) is the child's 100x50 rect scaled by 1/100, not the parent's
		// 200x300.
		enemy.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect(0, 0, 200, 300) };
		GameObject cap = new GameObject();
		cap.transform.parent = enemy.transform;
		cap.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect(0, 0, 100, 50) };
		Assert.Equal(new Vector2(1, 0.5f), enemy.AddComponent<GetRectSize>().getRectSizeChild());
		Object.Destroy(enemy);
	}
}

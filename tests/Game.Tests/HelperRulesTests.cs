using UnityEngine;
using Xunit;

[Collection("game")]
public class HelperRulesTests
{
	[Fact]
	public void converter_joinsSplitsFormatsAndRemoves()
	{
		Assert.Equal("1,2,3", Converter.convertArrayToString(new[] { 1, 2, 3 }));
		Assert.Equal(new[] { 4, 5 }, Converter.convertStringToArray("4,5"));
		Assert.Equal("2:05", Converter.formatTime(125));
		Assert.Equal(new[] { 1, 2 }, Converter.removeValueFromArray(new[] { 0, 1, 0, 2 }));
		Block a = new Block(), b = new Block();
		Assert.Equal(new[] { b }, Converter.removeValueFromArray(new[] { a, b }, a));
	}

	[Fact]
	public void generateRandomSize_staysInItsBounds_andRaisesAnInvertedMax()
	{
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
		Assert.All((int[][]) FormManager.generate(2)[2], column => Assert.Equal(new[] { 1, 1, 1 }, column));
	}

	[Fact]
	public void packing_letsAPieceFallAgain_afterItStepsRight()
	{
		GameObject candy = new GameObject();
		candy.AddComponent<Candy>().position = new Position(0, 0);
		int[][] grid = { new[] { 1, 0, 0 }, new[] { 6, 0, 6 } };
		CheckSorting.check(grid, new[] { new[] { candy, null, null }, new GameObject[3] }, 3, 2, 2, 1);
		Assert.Equal(new[] { new[] { 0, 0, 0 }, new[] { 6, 1, 6 } }, CheckSorting.grid);
	}
}

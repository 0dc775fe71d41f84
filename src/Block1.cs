/*
 * Fills a block layout with random colours from a ColorGenerator balance, then adds special codes.
 * Without a pattern, each extra kind counted in the balance is placed on random cells. With a
 * pattern, cells marked 21 are filled at random and cells marked 6 or 7 get a random colour with
 * the glaze or fixed offset. The result is indexed [x][y], as BaseBlock.create expects.
 */
using UnityEngine;

//Базовый блок. Разные цвета
public class Block1 : BaseBlock {

	public Block1() {

	}

	/// <summary>
	/// Balance entries 6 and 7 add the 200 glaze and 100 fixed offsets, and entries 8 to 12 and 14
	/// replace a cell with that code only on a random roll. Each placement tries random cells,
	/// looking for code 1, and after sizeX*sizeY-1 tries takes whatever cell came last.
	/// </summary>
	private int[][] initForm() {
		int[] colorsBalance = ColorGenerator.generate(sizeX * sizeY);
		int[][] grid = new int[sizeX][];

		for(int x = 0; x < sizeX; x++) {
			grid[x] = new int[sizeY];
			for(int y = 0; y < sizeY; y++) {
				grid[x][y] = getRandomSymbol(colorsBalance);
			}
		}

		while(colorsBalance[6] > 0) {
			int perepolnilsa = 0;
			colorsBalance[6]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				// Only a cell without an offset gets one, so a cell is never both glaze and fixed.
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {
					if(grid[x][y] < 100) {
						grid[x][y] += 200;
					}
					break;
				}
			}
		}
		while(colorsBalance[7] > 0) {
			int perepolnilsa = 0;
			colorsBalance[7]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {
					if(grid[x][y] < 100) {
						grid[x][y] += 100;
					}
					break;
				}
			}
		}
		while(colorsBalance[8] > 0) {
			int perepolnilsa = 0;
			colorsBalance[8]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					// Random.Range(1, 10) gives 1 to 9, so a value above 6 comes up 3 times in 9.
					if(UnityEngine.Random.Range(1, 10) > 6) {
						grid[x][y] = 8;
					}
					break;
				}
			}
		}
		while(colorsBalance[12] > 0) {
			int perepolnilsa = 0;
			colorsBalance[12]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 6) {
						grid[x][y] = 12;
					}
					break;
				}
			}
		}
		while(colorsBalance[10] > 0) {
			int perepolnilsa = 0;
			colorsBalance[10]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 5) {
						grid[x][y] = 10;
					}
					break;
				}
			}
		}
		while(colorsBalance[9] > 0) {
			int perepolnilsa = 0;
			colorsBalance[9]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 5) {
						grid[x][y] = 9;
					}
					break;
				}
			}
		}
		while(colorsBalance[11] > 0) {
			int perepolnilsa = 0;
			colorsBalance[11]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 5) {
						grid[x][y] = 11;
					}
					break;
				}
			}
		}
		// colorsBalance[13] is only read here, not decremented, so the loop places code 13 that
		// many times.
		for(int i = 0; i < colorsBalance[13]; i++) {
			int perepolnilsa = 0;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 4) {
						grid[x][y] = 13;
					}
					break;
				}
			}
		}
		while(colorsBalance[14] > 0) {
			int perepolnilsa = 0;
			colorsBalance[14]--;
			while(true) {
				perepolnilsa++;
				int x = UnityEngine.Random.Range(0, sizeX);
				int y = UnityEngine.Random.Range(0, sizeY);
				if(grid[x][y] == 1 || perepolnilsa >= sizeX * sizeY - 1) {

					if(UnityEngine.Random.Range(1, 10) > 7) {
						grid[x][y] = 14;
					}
					break;
				}
			}
		}
		return grid;
	}

	public override int[][] initForm(int[][] pattern) {
		if(pattern == null) {
			return initForm();
		}

		int[] colorsBalance = ColorGenerator.generate(sizeX * sizeY);
		int[][] grid = new int[sizeX][];

		for(int x = 0; x < sizeX; x++) {
			grid[x] = new int[sizeY];
			for(int y = 0; y < sizeY; y++) {
				// pattern is indexed [y][x] while grid is [x][y]. In a 21 cell, code 13 overrides
				// both the random colour and a 14, and a glaze or fixed offset may then be added.
				if(pattern[y][x] == 21) {
					grid[x][y] = getRandomSymbol(colorsBalance);

					if(colorsBalance[14] > 0) {
						colorsBalance[14]--;

						// Range(0, 100) gives 0 to 99, so a value above 50 comes up 49 times in
						// 100.
						int probality = UnityEngine.Random.Range(0, 100);
						if(probality > 50) {
							grid[x][y] = 14;
						}
					}

					if(colorsBalance[13] > 0) {
						colorsBalance[13]--;
						grid[x][y] = 13;
					}
					if(colorsBalance[6] > 0) {
						colorsBalance[6]--;
						grid[x][y] += 200;
					} else if(colorsBalance[7] > 0) {
						colorsBalance[7]--;
						grid[x][y] += 100;
					}
				} else {
					// Writes the resolved code back into the pattern array itself before copying
					// it.
					if(pattern[y][x] == 6) {
						pattern[y][x] = getRandomSymbol(colorsBalance) + 200;
					} else if(pattern[y][x] == 7) {
						pattern[y][x] = getRandomSymbol(colorsBalance) + 100;
					}
					grid[x][y] = pattern[y][x];
				}
			}
		}

		return grid;
	}
}

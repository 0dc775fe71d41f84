/*
 * Builds the cell mask for a numbered board shape and returns it boxed as an object array of
 * width, height and the jagged int mask, so callers must cast each element back. Cells set to 1
 * are marked and all others hold the default 0. A form number other than 0 to 8 returns width 0,
 * height 0 and a null mask. The outer array's length is height for forms 0, 1, 3 and 4 and width
 * for the rest; since that first group is square, indexing as [x][y] with x below width holds for
 * every form.
 */
using UnityEngine;

public class FormManager : MonoBehaviour {

	public static object[] generate(int form) {
		int[][] formArray = null;
		int width = 0;
		int height = 0;
		
		if(form == 0) {
			width = 1;
			height = 1;
			formArray = new int[height][];
			for(int i=0; i<height; i++) {
				formArray[i] = new int[width];
			}
			formArray[0][0] = 1;
		}
		
		if(form == 1) {
			width = 2;
			height = 2;
			formArray = new int[height][];
			for(int i=0; i<height; i++) {
				formArray[i] = new int[width];
			}
			formArray[0][0] = 1;
			formArray[0][1] = 1;
			formArray[1][0] = 1;
			formArray[1][1] = 1;
		}
		
		if(form == 2) {
			width = 3;
			height = 3;
			// The outer index runs over width here; in this 3 by 3 form all nine cells are 1.
			formArray = new int[width][];
			for(int i=0; i<width; i++) {
				formArray[i] = new int[height];
			}
			formArray[0][0] = 1;
			formArray[1][0] = 1;
			formArray[2][0] = 1;
			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[0][2] = 1;
			formArray[1][2] = 1;
			formArray[2][2] = 1;
		}
		
		if(form == 3) {
			width = 4;
			height = 4;
			formArray = new int[height][];
			for(int i=0; i<height; i++) {
				formArray[i] = new int[width];
			}
			formArray[0][0] = 1;
			formArray[1][0] = 1;
			formArray[2][0] = 1;
			formArray[3][0] = 1;
			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[3][1] = 1;
			formArray[0][2] = 1;
			formArray[1][2] = 1;
			formArray[2][2] = 1;
			formArray[3][2] = 1;
			formArray[0][3] = 1;
			formArray[1][3] = 1;
			formArray[2][3] = 1;
			formArray[3][3] = 1;
		}

		if(form == 4) {
			width = 5;
			height = 5;
			formArray = new int[height][];
			for(int i=0; i<height; i++) {
				formArray[i] = new int[width];
			}
			formArray[0][0] = 1;
			formArray[1][0] = 1;
			formArray[2][0] = 1;
			formArray[3][0] = 1;
			formArray[4][0] = 1;
			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[3][1] = 1;
			formArray[4][1] = 1;
			formArray[0][2] = 1;
			formArray[1][2] = 1;
			formArray[2][2] = 1;
			formArray[3][2] = 1;
			formArray[4][2] = 1;
			formArray[0][3] = 1;
			formArray[1][3] = 1;
			formArray[2][3] = 1;
			formArray[3][3] = 1;
			formArray[4][3] = 1;
			formArray[0][4] = 1;
			formArray[1][4] = 1;
			formArray[2][4] = 1;
			formArray[3][4] = 1;
			formArray[4][4] = 1;
		}

		if(form == 5) {
			width = 6;
			height = 5;
			// Outer length 6, inner 5; the writes of 0 at [5][3] and [5][4] leave those cells at
			// their default, so 28 of the 30 cells are 1.
			formArray = new int[width][];
			for(int i=0; i<width; i++) {
				formArray[i] = new int[height];
			}
			formArray[0][0] = 1;
			formArray[1][0] = 1;
			formArray[2][0] = 1;
			formArray[3][0] = 1;
			formArray[4][0] = 1;
			formArray[5][0] = 1;

			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[3][1] = 1;
			formArray[4][1] = 1;
			formArray[5][1] = 1;

			formArray[0][2] = 1;
			formArray[1][2] = 1;
			formArray[2][2] = 1;
			formArray[3][2] = 1;
			formArray[4][2] = 1;
			formArray[5][2] = 1;

			formArray[0][3] = 1;
			formArray[1][3] = 1;
			formArray[2][3] = 1;
			formArray[3][3] = 1;
			formArray[4][3] = 1;
			formArray[5][3] = 0;

			formArray[0][4] = 1;
			formArray[1][4] = 1;
			formArray[2][4] = 1;
			formArray[3][4] = 1;
			formArray[4][4] = 1;
			formArray[5][4] = 0;
		}


		if(form == 6) {
			width = 7;
			height = 3;
			// Outer length 7, inner 3; only outer indices 0 to 5 with inner index 0 or 1 are set
			// to 1, giving 12 marked cells, while outer index 6 and inner index 2 stay 0.
			formArray = new int[width][];
			for(int i=0; i<width; i++) {
				formArray[i] = new int[height];
			}
			formArray[0][0] = 1;
			formArray[1][0] = 1;
			formArray[2][0] = 1;
			formArray[3][0] = 1;
			formArray[4][0] = 1;
			formArray[5][0] = 1;
			formArray[6][0] = 0;
			
			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[3][1] = 1;
			formArray[4][1] = 1;
			formArray[5][1] = 1;
			formArray[6][0] = 0;

			formArray[0][2] = 0;
			formArray[1][2] = 0;
			formArray[2][2] = 0;
			formArray[3][2] = 0;
			formArray[4][2] = 0;
			formArray[5][2] = 0;
			formArray[6][0] = 0;
		}

		if(form == 7) {
			width = 8;
			height = 8;
			// Outer length 8, but only indices 0 to 5 are written, so indices 6 and 7 stay all 0;
			// six of the 48 written cells get 0, leaving 42 marked.
			formArray = new int[width][];
			for(int i=0; i<width; i++) {
				formArray[i] = new int[height];
			}
			formArray[0][0] = 0;
			formArray[1][0] = 1;
			formArray[2][0] = 0;
			formArray[3][0] = 0;
			formArray[4][0] = 1;
			formArray[5][0] = 1;

			formArray[0][1] = 1;
			formArray[1][1] = 1;
			formArray[2][1] = 1;
			formArray[3][1] = 1;
			formArray[4][1] = 1;
			formArray[5][1] = 1;
			
			formArray[0][2] = 1;
			formArray[1][2] = 1;
			formArray[2][2] = 1;
			formArray[3][2] = 1;
			formArray[4][2] = 1;
			formArray[5][2] = 1;
			
			formArray[0][3] = 1;
			formArray[1][3] = 1;
			formArray[2][3] = 1;
			formArray[3][3] = 1;
			formArray[4][3] = 1;
			formArray[5][3] = 1;
			
			formArray[0][4] = 0;
			formArray[1][4] = 0;
			formArray[2][4] = 0;
			formArray[3][4] = 1;
			formArray[4][4] = 1;
			formArray[5][4] = 1;

			formArray[0][5] = 1;
			formArray[1][5] = 1;
			formArray[2][5] = 1;
			formArray[3][5] = 1;
			formArray[4][5] = 1;
			formArray[5][5] = 1;

			formArray[0][6] = 1;
			formArray[1][6] = 1;
			formArray[2][6] = 1;
			formArray[3][6] = 1;
			formArray[4][6] = 1;
			formArray[5][6] = 1;

			formArray[0][7] = 1;
			formArray[1][7] = 1;
			formArray[2][7] = 1;
			formArray[3][7] = 1;
			formArray[4][7] = 1;
			formArray[5][7] = 1;
		}

		if(form == 8) {
			width = 9;
			height = 8;
			formArray = new int[width][];
			for(int i=0; i<width; i++) {
				formArray[i] = new int[height];
			}
			// Stopping at width-1 leaves the last outer index, 8, all 0, so 8 by 8 = 64 cells are
			// 1.
			for(int i=0; i<width-1; i++) {
				for(int j=0; j<height; j++) {
					formArray[i][j] = 1;
				}
			}
		}

		// The order is width, height, mask; callers unpack by position.
		return new object[]{width, height, formArray};
	}
}

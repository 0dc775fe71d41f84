/*
 * Produces a count of blocks per color index for the current level, in a 16-slot array. The static
 * chapter and mission must be set before generate is called. Each chapter branch sets base counts
 * that grow with size through integer division by div, then mission checks add or overwrite slots.
 * After the branches, a random count may fill slot 14, and slots 6 and 13 are lowered if they
 * equal size.
 */
using UnityEngine;

public class ColorGenerator
{
	public static int chapter;
	public static int mission;

	public static int[] generate(int size = 1)
	{
		// Slots 0 and 15 are never assigned, so they stay 0. Chapters outside 1 to 8 leave every
		// slot at 0 apart from the steps after the branches.
		int[] color = new int[16]; 
		int div = 3;

		if(chapter == 1)
		{
			// Integer division: size 7 with div 3 gives 7/3 = 2, so each base color gets 3.
			color[1] = (size / div) + 1;
			color[2] = (size / div) + 1;
			color[3] = (size / div) + 1;

			if(mission == 14) 
			{
				color[8] = (size / div) + 1;
			}
			if(mission == 18 && size > 1)
			{
				color[6] = (size / div) + 1;
			}
	    }
		else if(chapter == 2)
		{
			div = 4;
	        
	        // Size 10 with div 4 gives 2, so colors 1 to 4 get 5, 5, 4 and 3.
	        color[1] = (size / div) + 3;
			color[2] = (size / div) + 3;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 1;
	        
	        if(mission == 5 || mission == 14 || mission == 21 )
			{
				color[12] = (size / div) + 1;
	        }
	        
	        if(mission == 14 || mission == 23)
			{
				color[5] = (size / div) + 1;
	        }
	        
	        if(mission == 10) 
			{
				// Mission 10 raises colors 1 and 3 here and colors 2 and 4 in a later check, each
				// replacing the base count.
				color[1] = (size / div) + 6;
				color[3] = (size / div) + 5;
	        }
	        
	        if(mission == 20) 
			{
				color[8] = (size / div) + 1;
	        }
	        
	        if(mission == 23 || mission == 24) 
			{
				color[7] = (size / div) + 1;

	            if(size > 1)
				{
					color[13] = (size / div) + 1;
	            }
	        }

	        if(mission == 10) 
			{
				color[2] = (size / div) + 7;
				color[4] = (size / div) + 7;
	        }
	        
	        if(mission == 19) 
			{
				color[3] = (size / div) + 7;
	        }
	      	
	      	if(mission == 24) 
			{
				color[10] = (size / div) + 1;
	        }
	    }
		else if(chapter == 3)
		{
			div = 5;
            
			color[1] = (size / div) + 3;
			color[2] = (size / div) + 3;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 1;
			color[5] = (size / div) + 1;
            
			if(mission == 2) 
			{
				color[10] = (size / div) + 1;
	        }
	        
	        if(mission == 3 || mission == 7) 
			{
				color[12] = (size / div) + 1;
	        }
	        
	        if(mission == 4 || mission == 8) 
			{
				color[9] = (size / div) + 1;
	        }
	        
	        if(mission == 5) 
			{
				color[8] = (size / div) + 1;
	        }
	        
	        if(mission == 8) 
			{
				color[11] = (size / div) + 1;
	        }
	        
	        if(mission == 3) 
			{
				color[1] = (size / div) + 7;
				color[3] = (size / div) + 7;
	        }

	        if(mission == 11) 
			{
				color[3] = (size / div) + 7;
	        }

			if(mission == 9 || mission == 18)
			{
				if(size > 1)
				{
					color[6] = (size / div) + 1;
				}
	        }
	    }
		else if(chapter == 4)
		{
			div = 5;

			color[1] = (size / div) + 2;
			color[2] = (size / div) + 2;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 4;
			color[5] = (size / div) + 5;
            
			// Slot 13 is set only for missions 3, 5 and 11, and only when size exceeds 1.
			if(size > 1)
			{
				if(mission == 3 || mission == 5 || mission == 11)
				{
					if(size > 1)
					{
						color[13] = (size / div) + 1;
					}
				}
			}

			if(mission == 5 || mission == 14 || mission == 19)
			{
				if(size > 1)
				{
					color[6] = (size / div) + 1;
				}
	        }
	        
	        if(mission == 12) 
			{
				color[8] = (size / div) + 1;
	        }
	        
	        if(mission == 15) 
			{
				color[7] = (size / div) + 1;
	        }
	        
	        if(mission == 10 || mission == 18 || mission == 19) 
			{
				color[10] = (size / div) + 1;
	        }
	        
	        if(mission == 11) 
			{
				color[4] = (size / div) + 8;
	        }
	    }
		else if(chapter == 5)
		{
			div = 5;

			color[1] = (size / div) + 2;
			color[2] = (size / div) + 2;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 4;
			color[5] = (size / div) + 5;
            
			if(size > 1)
			{
				if(mission == 9 && size > 1)
				{
					color[13] = (size / div) + 1;
				}
			}
	        
	        if(mission == 3) 
			{
				color[8] = (size / div) + 1;
				color[9] = (size / div) + 1;
	        }
	        
	        if(mission == 3 || mission == 14) 
			{
				color[10] = (size / div) + 1;
	        }
	        
	        if(mission == 9) 
			{
				color[7] = (size / div) + 1;
	        }
	    }
		else if(chapter == 6)
		{
			div = 5;

			color[1] = (size / div) + 2;
			color[2] = (size / div) + 2;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 4;
			color[5] = (size / div) + 5;
            
			if(size > 1)
			{
				if(mission == 7 && size > 1)
				{
					color[13] = (size / div) + 1;
				}
			}
	        
	        if(mission == 5)  
			{
				color[8] = (size / div) + 1;
	        }
	        
	        if(mission == 1 || mission == 9)
			{
				color[7] = (size / div) + 1;
	        }
	        
	        if(mission == 15) 
			{
				color[1] = (size / div) + 9;
	        }
	        
	        // Random.Range(0, 6) returns 0 to 5, so only 4 or 5 pass: a 2 in 6 chance per call.
	        if(Random.Range(0, 6) > 3 && size > 1) 
			{
				color[6] = (size / div) + 2;
	        }
	    } 
	    else if(chapter == 7)
		{
			div = 5;
            
			color[1] = (size / div) + 2;
			color[2] = (size / div) + 2;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 4;
			color[5] = (size / div) + 5;
			
	        if(mission == 7 || mission == 15)
			{
				if(size > 1)
				{
					color[6] = (size / div) + 1;
				}
			}  
			
			if(mission == 2 || mission == 5)
			{
				color[14] = (size / div) + 1;
			}

	        if(mission == 2 || mission == 4) 
			{
				color[8] = (size / div) + 1;
				color[10] = (size / div) + 1;
				color[12] = (size / div) + 1;
			}  
	        
	        if(mission == 5) 
			{
				color[12] = (size / div) + 1;
			}			
	       if(mission == 13)
			{
				// Replaces the base count of color 5 with size/5 + 10.
				color[5] = (size / div) + 10;
			} 

	        if(mission == 15) 
			{
				color[7] = (size / div) + 1;
			}  
	        		
	        if(mission == 16) 
			{
				color[14] = (size / div) + 1;
			} 
	        
	        if(mission == 19) 
			{
				color[3] = (size / div) + 6;
				color[4] = (size / div) + 8;
			}
		
			if(mission == 23) 
			{
				color[3] = (size / div) + 7;
			}
		}
	    else if(chapter == 8)
		{
			div = 5;

			color[1] = (size / div) + 2;
			color[2] = (size / div) + 2;
			color[3] = (size / div) + 2;
			color[4] = (size / div) + 4;
			color[5] = (size / div) + 5;
            
			if(size > 1)
			{
				if(mission == 4)
				{
					color[13] = (size / div) + 1;
				}
			}	        
	        
	        if(mission == 1) 
			{
				color[1] = (size / div) + 9;
	        }

			if(mission == 2 || mission == 5)
			{
				color[4] = (size / div) + 9;
			}	
			
			if(mission == 12 && size > 1)
			{
				color[6] = (size / div) + 1;
	        }	        

	       if(mission == 13)
			{
				color[7] = (size / div) + 1;
			} 
	        
	        if(mission == 6)  
			{
				color[9] = (size / div) + 1;
	        } 			

	        if(mission == 16) 
			{
				color[14] = (size / div) + 1;
			}  
			
			// Sets color 4 to the same value as the mission 5 check above.
			if(mission == 5)
			{
				color[4] = (size / div) + 9;
			}
		}
        
		// Random.Range(0, 4) gives 0 to 3 blocks of color 14 when size is over 6 and no branch has
		// set that slot.
		if(size > 6 && color[14] == 0)
		{
			color[14] = Random.Range(0, 4);
	    }
   
		// Keeps slot 6 from taking the whole size. In chapter 6 with size 2, the random step sets
		// 2/5 + 2 = 2, which this lowers to 1.
		if(color[6] == size)
		{
			color[6]--;
		}
		
		// Applies the same cap to slot 13.
		if(color[13] == size)
		{
			color[13]--;
		}
		
		return color;
	}
}

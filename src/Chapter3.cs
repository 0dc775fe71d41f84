/// <summary>
/// Maps the inherited _mission value to the goal list and enemy-id list for missions 1 to 18.
/// getTasks sets id to 0 and then asks the inherited generate helpers for one to three tasks per
/// mission, in a fixed order. getEnemies writes ids into a fifteen-slot buffer pre-filled with -1
/// and passes it, with -1, to Converter.removeValueFromArray. Neither method writes any field
/// except id.
/// </summary>
public class Chapter3: Chapter
{
	public Chapter3(){}

	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		// id is set to 0 before any generate helper runs, so a second call for the same mission
		// starts from the same id value as the first.
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		// A _mission outside 1 to 18 matches no case, and the method returns the list empty rather
		// than failing.
		switch (_mission){
		case 1:
			ret.Add(generateTaskBoss(36,0));
			break;
		case 2:
			ret.Add(generateTask (BaseTask.SCORE, 440, -1,-1));
			ret.Add(generateTask (BaseTask.CANDY, 50, 10,-1));
			break;
		case 3:
			// Mission 3's length task is the only call in this method that passes the optional
			// fifth argument, an int array holding 1.
			ret.Add(generateTask (BaseTask.LENGTH, 7, 3,5,new int[]{1}));
			ret.Add(generateTask (BaseTask.CANDY, 30, 12,-1));
			break;
		case 4:
			ret.Add(generateTask (BaseTask.CANDY, 50, 9,-1));
			ret.Add(generateTask (BaseTask.CANDY, 120, 2,-1));
			ret.Add(generateTask (BaseTask.CANDY, 120, 4,-1));
			break;
		case 5:
			ret.Add(generateTaskBomb((int)Color.colors.Bomb,80));
			ret.Add(generateTask (BaseTask.CANDY, 65, 8,-1));
			break;
		case 6:
			ret.Add(generateTaskBoss(1,0));
			break;
		case 7:
			ret.Add(generateTaskBomb((int)Color.colors.Magnet,45));
			ret.Add(generateTask (BaseTask.CANDY, 40, 12,-1));
			break;
		case 8:
			ret.Add(generateTask (BaseTask.CANDY, 55, 9,-1));
			ret.Add(generateTask (BaseTask.CANDY, 55, 11,-1));
			break;
		case 9:
			// This candy goal passes -1 as the third argument, where its neighbours pass a specific
			// colour.
			ret.Add(generateTask (BaseTask.CANDY, 300, -1,-1));
			ret.Add(generateTask (BaseTask.CANDY, 50, 6,-1));
			break;
		case 10:
			ret.Add(generateTask (BaseTask.TIME, 10, -1,-1));
			break;
		case 11:
			ret.Add(generateTask (BaseTask.LENGTH, 3, -1, 7));
			ret.Add(generateTask (BaseTask.LENGTH, 2, 3,6));
			break;
		case 12:
			ret.Add(generateTaskBoss(-1,4));
			ret.Add(generateTask (BaseTask.CANDY, 400, -1,-1));
			break;
		case 13:
			ret.Add(generateTask (BaseTask.SCORE, 500, -1,-1));
			break;
		case 14:
			ret.Add(generateTaskBoss(34,2));
			break;
		case 15:
			ret.Add(generateTask (BaseTask.SCORE, 600, -1,-1));
			break;
		case 16:
			ret.Add(generateTask (BaseTask.CANDY, 100, 1,-1));
			ret.Add(generateTask (BaseTask.CANDY, 100, 2,-1));
			ret.Add(generateTask (BaseTask.CANDY, 100, 3,-1));
			break;
		case 17:
			ret.Add(generateTaskBoss(-1,5));
			break;
		case 18:
			ret.Add(generateTask (BaseTask.CANDY, 40, 6,-1));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// A mission that wrote a sixteenth id would throw IndexOutOfRangeException. Every slot
		// starts at -1, the same value passed to the final call.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		// pos is both the next free slot and the count written so far. Mission 2 writes 30, 27, 24
		// and 26 into slots 0 to 3 and leaves pos at 4, with slots 4 to 14 still -1.
		int pos = 0;
		switch(_mission)
		{
		case 1:
			ret[pos++] = 27;
			ret[pos++] = 36;
			break;
		case 2:
			ret[pos++] = 30;
			ret[pos++] = 27;
			ret[pos++] = 24;
			ret[pos++] = 26;
			break;
		case 3:
			// Mission 3 writes 25 and 30 twice each, and because every write moves pos on, each
			// repeat takes its own slot.
			ret[pos++] = 25;
			ret[pos++] = 30;
			ret[pos++] = 19;
			ret[pos++] = 25;
			ret[pos++] = 30;
			ret[pos++] = 26;
			break;
		case 4:
			ret[pos++] = 24;
			ret[pos++] = 20;
			ret[pos++] = 27;
			break;
		case 5:
			ret[pos++] = 25;
			ret[pos++] = 21;
			ret[pos++] = 27;
			break;
		case 6:
			ret[pos++] = 24;
			ret[pos++] = 1;
			break;
		case 7:
			ret[pos++] = 19;
			ret[pos++] = 30;
			ret[pos++] = 24;
			ret[pos++] = 25;
			break;
		case 8:
			ret[pos++] = 25;
			ret[pos++] = 30;
			ret[pos++] = 21;
			ret[pos++] = 27;
			break;
		case 9:
			ret[pos++] = 20;
			ret[pos++] = 25;
			ret[pos++] = 26;
			ret[pos++] = 20;
			ret[pos++] = 25;
			break;
		case 10:
			ret[pos++] = 27;
			ret[pos++] = 24;
			ret[pos++] = 26;
			ret[pos++] = 6;
			break;
		case 11:
			ret[pos++] = 30;
			ret[pos++] = 1;
			ret[pos++] = 25;
			break;
		case 12:
			ret[pos++] = 25;
			ret[pos++] = 24;
			ret[pos++] = 21;
			ret[pos++] = 27;
			break;
		case 13:
			ret[pos++] = 30;
			ret[pos++] = 25;
			ret[pos++] = 19;
			ret[pos++] = 20;
			ret[pos++] = 27;
			break;
		case 14:
			ret[pos++] = 19;
			ret[pos++] = 34;
			ret[pos++] = 36;
			break;
		case 15:
			ret[pos++] = 26;
			ret[pos++] = 25;
			ret[pos++] = 27;
			break;
		case 16:
			ret[pos++] = 27;
			ret[pos++] = 26;
			ret[pos++] = 25;
			ret[pos++] = 24;
			ret[pos++] = 20;
			break;
		case 17:
			ret[pos++] = 25;
			ret[pos++] = 20;
			ret[pos++] = 27;
			ret[pos++] = 21;
			ret[pos++] = 24;
			break;
		case 18:
			ret[pos++] = 6;
			ret[pos++] = 1;
			ret[pos++] = 26;
			ret[pos++] = 25;
			break;
		}
		return Converter.removeValueFromArray (ret,-1);
	}
}

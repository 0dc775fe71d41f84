/// <summary>
/// Builds the goal list and enemy-id list for missions 1 to 17, keyed by the inherited _mission.
/// getTasks sets id to 0 and then adds tasks through the inherited generate helpers, including bomb
/// tasks with extra arguments, defender tasks and a GOTO task. getEnemies writes ids in order into
/// a fifteen-slot buffer of -1 and passes it with -1 to Converter.removeValueFromArray.
/// </summary>
public class Chapter6: Chapter
{
	public Chapter6()
	{
	}
	
	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		// id is set to 0 before any task is generated, so repeated calls for one mission start
		// from the same id.
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		switch (_mission){
		case 1:
			ret.Add(generateTask(BaseTask.CANDY,100,7,-1));
			// This bomb call uses the longest form in the file: after the Color.colors value and
			// 100 it passes 2, 0 and an int array holding 3.
			ret.Add (generateTaskBomb ((int)Color.colors.Bomb,100,2,0,new int[]{3}));
			break;
		case 2:
			ret.Add(generateTaskBomb((int)Color.colors.Magnet,220));
			ret.Add(generateTask (BaseTask.CANDY, 110, 6,-1));
			break;
		case 3:
			ret.Add(generateTaskDefender(Equipments.Hail,500));
			break;
		case 4:
			ret.Add(generateTaskBoss(-1,3));
			break;
		case 5:
			ret.Add (generateTask (BaseTask.CANDY, 155, 8,-1));
			ret.Add (generateTask (BaseTask.CANDY, 400, 4,-1));
			break;
		case 6:
			ret.Add(generateTask (BaseTask.SCORE, 1900, -1,-1));
			break;
		case 7:
			ret.Add (generateTask (BaseTask.TIME, 6, -1,-1));
			ret.Add(generateTask(BaseTask.CANDY,60,13,-1));
			break;
		case 8:
			ret.Add(generateTaskBoss(0,0));
			break;
		case 9:
			ret.Add(generateTask(BaseTask.CANDY,220,7,-1));
			ret.Add (generateTask (BaseTask.LENGTH, 3, -1, 9));
			break;
		case 10:
			ret.Add(generateTaskBoss(32,5,new string[]{"Enemy"+33}));
			ret.Add(generateTask(BaseTask.CANDY,50,6,-1));
			break;
		case 11:
			ret.Add (generateTask (BaseTask.CANDY, 1100, -1,-1));
			break;
		case 12:
			ret.Add (generateTask (BaseTask.SCORE, 300, -1,-1));
			break;
		case 13:
			// Two bomb tasks on the same first argument, the bomb, are added with different remaining
			// arguments. The list keeps both of them, in this order.
			ret.Add(generateTaskBomb((int)Color.colors.Bomb,0,4,5));
			ret.Add(generateTaskBomb((int)Color.colors.Bomb,2,2,4));
			ret.Add(generateTaskBoss(-1,4));
			break;
		case 14:
			ret.Add (generateTask (BaseTask.SCORE, 1400, -1,-1));
			ret.Add(generateTaskBoss(0,0));
			break;
		case 15:
			ret.Add (generateTask (BaseTask.CANDY, 1200, -1,-1));
			// This length task passes 0 as its second argument, where other length tasks
			// pass positive values.
			ret.Add (generateTask (BaseTask.LENGTH, 0, -1, 15));
			break;
		case 16:
			ret.Add(generateTaskBoss(9,0));
			break;
		case 17:
			// Mission 17's only task is of type BaseTask.GOTO with 2 as its second argument, the
			// sole GOTO call in these chapters.
			ret.Add (generateTask (BaseTask.GOTO, 2, -1,-1));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// No mission here writes more than six ids, which is mission 1's count, so the fifteen
		// slots are not overrun.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int pos = 0;
		switch(_mission)
		{
		case 1:
			// Mission 1 writes the run 26, 2, 30 twice, filling slots 0 to 5 and leaving pos at 6.
			ret[pos++] = 26;
			ret[pos++] = 2;
			ret[pos++] = 30;
			ret[pos++] = 26;
			ret[pos++] = 2;
			ret[pos++] = 30;
			break;
		case 2:
			ret[pos++] = 20;
			break;
		case 3:
			ret[pos++] = 18;
			ret[pos++] = 6;
			break;
		case 4:
			ret[pos++] = 24;
			ret[pos++] = 5;
			ret[pos++] = 19;
			break;
		case 5:
			ret[pos++] = 31;
			ret[pos++] = 24;
			ret[pos++] = 31;
			break;
		case 6:
			ret[pos++] = 27;
			ret[pos++] = 20;
			ret[pos++] = 26;
			ret[pos++] = 31;
			ret[pos++] = 27;
			break;
		case 7:
			ret[pos++] = 22;
			ret[pos++] = 25;
			ret[pos++] = 21;
			ret[pos++] = 27;
			break;
		case 8:
			// Mission 8 lists 0 alone; 0 is a written id, distinct from the -1 placed in unused
			// slots.
			ret[pos++] = 0;
			break;
		case 9:
			ret[pos++] = 23;
			ret[pos++] = 31;
			ret[pos++] = 30;
			ret[pos++] = 30;
			break;
		case 10:
			ret[pos++] = 31;
			ret[pos++] = 2;
			break;
		case 11:
			ret[pos++] = 22;
			ret[pos++] = 5;
			ret[pos++] = 6;
			break;
		case 12:
			ret[pos++] = 24;
			ret[pos++] = 21;
			ret[pos++] = 22;
			break;
		case 13:
			ret[pos++] = 30;
			ret[pos++] = 26;
			ret[pos++] = 25;
			ret[pos++] = 20;
			ret[pos++] = 26;
			break;
		case 14:
			ret[pos++] = 23;
			ret[pos++] = 20;
			ret[pos++] = 0;
			break;
		case 15:
			ret[pos++] = 23;
			ret[pos++] = 30;
			ret[pos++] = 2;
			break;
		case 16:
			ret[pos++] = 21;
			// Mission 16's id 9 matches its boss task's first argument, as 0 does for missions 8
			// and 14.
			ret[pos++] = 9;
			break;
		case 17:
			ret[pos++] = 22;
			ret[pos++] = 0;
			ret[pos++] = 18;
			break;
		}
		return Converter.removeValueFromArray (ret,-1);
	}
}

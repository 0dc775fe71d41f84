/// <summary>
/// Supplies the task list and enemy-id list for missions 1 to 22, chosen by the inherited _mission
/// value. getTasks sets id to 0 and builds one to three tasks per mission through the inherited
/// generate helpers. These include a boss form that takes a string array of names built as "Enemy"
/// plus a number. getEnemies fills a fifteen-slot buffer of -1 with ids in order and passes it with
/// -1 to Converter.removeValueFromArray. The two methods share only _mission.
/// </summary>
public class Chapter4: Chapter
{
	public Chapter4()
	{
	}
	
	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		// id is set to 0 before the first generate call, so every call to getTasks sees id start
		// at 0, whatever earlier calls left in it.
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		switch (_mission){
		case 1:
			ret.Add(generateTaskBoss(22,0));
			break;
		case 2:
			// "Enemy"+14 is string concatenation, so the array holds the single string Enemy14;
			// missions 7 and 20 build their names the same way.
			ret.Add(generateTaskBoss(12,5,new string[]{"Enemy"+14}));
			break;
		case 3:
			ret.Add(generateTask (BaseTask.CANDY, 500, -1,-1));
			ret.Add(generateTask (BaseTask.CANDY, 50, 13,-1));
			break;
		case 4:
			ret.Add(generateTaskBoss(3,0));
			break;
		case 5:
			ret.Add(generateTask(BaseTask.CANDY,60,13,-1));
			ret.Add(generateTask(BaseTask.CANDY,20,6,-1));
			ret.Add(generateTask(BaseTask.CANDY,160,3,-1));
			break;
		case 6:
			ret.Add(generateTask(BaseTask.CANDY,160,2,-1));
			ret.Add(generateTask(BaseTask.CANDY,160,1,-1));
			ret.Add(generateTask(BaseTask.CANDY,160,4,-1));
			break;
		case 7:
			// Mission 7 adds two boss tasks, and only the first carries a name array.
			ret.Add(generateTaskBoss(11,7,new string[]{"Enemy"+14}));
			ret.Add(generateTaskBoss(12,4));
			break;
		case 8:
			ret.Add(generateTask(BaseTask.CANDY,800,-1,-1));
			break;
		case 9:
			ret.Add(generateTask(BaseTask.SCORE,950,-1,-1));
			break;
		case 10:
			ret.Add(generateTask(BaseTask.CANDY,330,3,-1));
			ret.Add(generateTask(BaseTask.CANDY,100,10,-1));
			break;
		case 11:
			// This length task passes 0 as its second argument, where mission 12's length task
			// passes 2.
			ret.Add(generateTask(BaseTask.LENGTH,0,4,9));
			ret.Add(generateTask(BaseTask.CANDY,50,13,-1));
			break;
		case 12:
			ret.Add(generateTask(BaseTask.LENGTH,2,-1,9));
			ret.Add(generateTask(BaseTask.CANDY,60,8,-1));
			break;
		case 13:
			ret.Add(generateTaskBoss(-1,4));
			break;
		case 14:
			ret.Add(generateTaskBomb((int)Color.colors.Magnet,150));
			ret.Add(generateTask (BaseTask.CANDY, 40, 6,-1));
			break;
		case 15:
			ret.Add(generateTaskDefender(Equipments.Wind,50));
			ret.Add (generateTask (BaseTask.CANDY, 100, 7,-1));
			break;
		case 16:
			ret.Add (generateTask (BaseTask.CANDY, 800, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 200, 5,-1));
			ret.Add (generateTask (BaseTask.CANDY, 200, 2,-1));
			break;
		case 17:
			ret.Add(generateTaskBoss(-1,5));
			break;
		case 18:
			ret.Add (generateTask (BaseTask.SCORE, 1100, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 100, 10,-1));
			break;
		case 19:
			ret.Add (generateTask (BaseTask.CANDY, 120, 10,-1));
			ret.Add (generateTask (BaseTask.CANDY, 60, 6,-1));
			break;
		case 20:
			// The two concatenations give the strings Enemy32 and Enemy33, in that order.
			ret.Add(generateTaskBoss(12,10,new string[]{"Enemy"+32,"Enemy"+33}));
			break;
		case 21:
			// Missions 21 and 22 each list one boss whose first argument, 5 and 22, also appears
			// in that mission's enemy list.
			ret.Add(generateTaskBoss(5,0));
			break;
		case 22:
			ret.Add(generateTaskBoss(22,0));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// The longest lists here, for missions 3, 11, 14, 17 and 22, write five ids each, well
		// inside the fifteen slots.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int pos = 0;
		switch(_mission)
		{
		case 1:
			ret[pos++] = 18;
			ret[pos++] = 30;
			ret[pos++] = 22;
			break;
		case 2:
			ret[pos++] = 22;
			ret[pos++] = 19;
			ret[pos++] = 26;
			ret[pos++] = 25;
			break;
		case 3:
			ret[pos++] = 21;
			ret[pos++] = 26;
			ret[pos++] = 25;
			ret[pos++] = 21;
			ret[pos++] = 25;
			break;
		case 4:
			// Mission 4 writes one id, leaving pos at 1 and slots 1 to 14 at -1; mission 21 has
			// the same shape with id 5.
			ret[pos++] = 3;
			break;
		case 5:
			ret[pos++] = 25;
			ret[pos++] = 1;
			ret[pos++] = 22;
			ret[pos++] = 20;
			break;
		case 6:
			ret[pos++] = 27;
			ret[pos++] = 30;
			ret[pos++] = 26;
			break;
		case 7:
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 24;
			ret[pos++] = 22;
			break;
		case 8:
			ret[pos++] = 25;
			ret[pos++] = 3;
			ret[pos++] = 30;
			break;
		case 9:
			ret[pos++] = 22;
			ret[pos++] = 26;
			ret[pos++] = 27;
			break;
		case 10:
			ret[pos++] = 30;
			ret[pos++] = 6;
			ret[pos++] = 25;
			break;
		case 11:
			ret[pos++] = 19;
			ret[pos++] = 27;
			ret[pos++] = 1;
			ret[pos++] = 20;
			ret[pos++] = 26;
			break;
		case 12:
			ret[pos++] = 6;
			ret[pos++] = 30;
			ret[pos++] = 1;
			ret[pos++] = 26;
			break;
		case 13:
			ret[pos++] = 21;
			ret[pos++] = 22;
			ret[pos++] = 27;
			ret[pos++] = 19;
			break;
		case 14:
			ret[pos++] = 3;
			ret[pos++] = 26;
			ret[pos++] = 20;
			ret[pos++] = 25;
			ret[pos++] = 26;
			break;
		case 15:
			ret[pos++] = 22;
			ret[pos++] = 20;
			ret[pos++] = 30;
			ret[pos++] = 27;
			break;
		case 16:
			ret[pos++] = 23;
			ret[pos++] = 26;
			ret[pos++] = 22;
			ret[pos++] = 6;
			break;
		case 17:
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 27;
			ret[pos++] = 24;
			ret[pos++] = 25;
			break;
		case 18:
			ret[pos++] = 20;
			ret[pos++] = 30;
			ret[pos++] = 25;
			ret[pos++] = 26;
			break;
		case 19:
			// Mission 19 writes 23 twice, in slots 0 and 2, with 1 between them.
			ret[pos++] = 23;
			ret[pos++] = 1;
			ret[pos++] = 23;
			ret[pos++] = 30;
			break;
		case 20:
			ret[pos++] = 22;
			ret[pos++] = 19;
			ret[pos++] = 21;
			break;
		case 21:
			ret[pos++] = 5;
			break;
		case 22:
			ret[pos++] = 23;
			ret[pos++] = 24;
			ret[pos++] = 25;
			ret[pos++] = 21;
			ret[pos++] = 22;
			break;
		}
		return Converter.removeValueFromArray (ret,-1);
	}
}

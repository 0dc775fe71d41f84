/// <summary>
/// Returns the goals and enemy ids for missions 1 to 15 of this chapter, selected by the inherited
/// _mission. getTasks sets id to 0 and appends tasks in a fixed order through the inherited
/// generate helpers. getEnemies writes ids into a fifteen-slot array of -1 and passes it with -1 to
/// Converter.removeValueFromArray. Neither method reads the other's result.
/// </summary>
public class Chapter5: Chapter
{
	public Chapter5()
	{
	}
	
	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		switch (_mission){
		case 1:
			ret.Add (generateTask (BaseTask.SCORE, 1300, -1,-1));
			ret.Add(generateTaskBoss(-1,3));
			break;
		case 2:
			// Mission 2 calls generateTaskBomb with a third argument, -1, which mission 13's bomb
			// call leaves out.
			ret.Add(generateTaskBomb((int)Color.colors.Magnet,90,-1));
			ret.Add(generateTaskBomb((int)Color.colors.Palitra,90,-1));
			ret.Add (generateTask (BaseTask.CANDY, 240, 1,-1));
			break;
		case 3:
			// This is the only call in this method with the fifth argument, an int array holding
			// 10 and 9 in that order.
			ret.Add(generateTask(BaseTask.CANDY,500,8,-1,new int[]{10,9}));
			break;
		case 4:
			ret.Add(generateTaskDefender(Equipments.Hail,1));
			break;
		case 5:
			ret.Add(generateTask(BaseTask.CANDY,330,2,-1));
			ret.Add(generateTask(BaseTask.CANDY,380,5,-1));
			ret.Add(generateTask(BaseTask.CANDY,390,4,-1));
			break;
		case 6:
			ret.Add (generateTask (BaseTask.SCORE, 1500, -1,-1));
			break;
		case 7:
			ret.Add(generateTaskBoss(12,8));
			// Mission 7 adds two boss tasks, and only the second has a name, Enemy33, built by
			// string concatenation.
			ret.Add(generateTaskBoss(32,7,new string[]{"Enemy"+33}));
			break;
		case 8:
			ret.Add(generateTaskBoss(2,0));
			break;
		case 9:
			ret.Add(generateTask(BaseTask.CANDY,150,13,-1));
			ret.Add (generateTask (BaseTask.CANDY, 220, 7,-1));
			break;
		case 10:
			ret.Add (generateTask (BaseTask.TIME, 10, -1,-1));
			break;
		case 11:
			ret.Add (generateTask (BaseTask.SCORE, 300, -1,-1));
			break;
		case 12:
			ret.Add (generateTask (BaseTask.LENGTH, 4, -1, 7));
			ret.Add(generateTaskBoss(-1,4));
			break;
		case 13:
			ret.Add (generateTask (BaseTask.CANDY, 800, -1,-1));
			ret.Add(generateTaskBomb((int)Color.colors.Bomb,100));
			break;
		case 14:
			ret.Add (generateTask (BaseTask.CANDY, 500, 5,-1));
			ret.Add (generateTask (BaseTask.CANDY, 200, 10,-1));
			break;
		case 15:
			ret.Add(generateTaskBoss(4,0));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// Mission 2 writes six ids, the most in this file, so the fifteen slots are never overrun
		// here.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int pos = 0;
		switch(_mission)
		{
		case 1:
			ret[pos++] = 31;
			ret[pos++] = 22;
			ret[pos++] = 23;
			ret[pos++] = 31;
			break;
		case 2:
			// Mission 2 writes 31 three times and 26 twice, and each write takes its own slot.
			ret[pos++] = 31;
			ret[pos++] = 26;
			ret[pos++] = 1;
			ret[pos++] = 31;
			ret[pos++] = 26;
			ret[pos++] = 31;
			break;
		case 3:
			ret[pos++] = 6;
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 22;
			break;
		case 4:
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 30;
			ret[pos++] = 21;
			break;
		case 5:
			ret[pos++] = 26;
			ret[pos++] = 5;
			ret[pos++] = 20;
			ret[pos++] = 31;
			break;
		case 6:
			ret[pos++] = 31;
			ret[pos++] = 21;
			ret[pos++] = 22;
			ret[pos++] = 23;
			break;
		case 7:
			ret[pos++] = 6;
			ret[pos++] = 22;
			ret[pos++] = 21;
			break;
		case 8:
			// Mission 8's single id, 2, matches the first argument of its one boss task; mission
			// 15 pairs 4 the same way.
			ret[pos++] = 2;
			break;
		case 9:
			ret[pos++] = 31;
			ret[pos++] = 22;
			ret[pos++] = 26;
			ret[pos++] = 1;
			break;
		case 10:
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 3;
			ret[pos++] = 22;
			ret[pos++] = 3;
			break;
		case 11:
			ret[pos++] = 31;
			ret[pos++] = 22;
			ret[pos++] = 30;
			ret[pos++] = 31;
			break;
		case 12:
			ret[pos++] = 23;
			ret[pos++] = 26;
			ret[pos++] = 27;
			ret[pos++] = 31;
			ret[pos++] = 26;
			break;
		case 13:
			ret[pos++] = 19;
			ret[pos++] = 23;
			ret[pos++] = 27;
			ret[pos++] = 31;
			ret[pos++] = 26;
			break;
		case 14:
			ret[pos++] = 22;
			ret[pos++] = 2;
			ret[pos++] = 30;
			ret[pos++] = 31;
			break;
		case 15:
			ret[pos++] = 4;
			break;
		}
		// When _mission matches no case, every slot is still -1 at this call.
		return Converter.removeValueFromArray (ret,-1);
	}
}

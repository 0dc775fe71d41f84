/// <summary>
/// Defines the tasks and enemy ids for each of missions 1 to 24, switching on the inherited
/// _mission. getTasks sets id to 0 and appends tasks in order through the inherited generate
/// helpers. getEnemies records ids one slot at a time into a fifteen-slot array pre-set to -1 and
/// returns Converter.removeValueFromArray applied to it with -1. A _mission outside 1 to 24 yields
/// an empty task list and an enemy array with no id written.
/// </summary>
public class Chapter7: Chapter
{
	public Chapter7()
	{
	}
	
	/// <summary>
	/// Missions 1 to 24. Missions 11 and 22 share the same boss task arguments, (39, 0).
	/// </summary>
	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		// id is set to 0 first, so the generate helpers below see id at 0 on every call, not the
		// value a previous mission left.
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		switch (_mission){
		case 1:
			ret.Add(generateTaskBoss(29,3));
			break;
		case 2:
			ret.Add (generateTask (BaseTask.CANDY, 250, 12,-1));
			ret.Add (generateTask (BaseTask.CANDY, 250, 8,-1));
			ret.Add (generateTask (BaseTask.CANDY, 250, 10,-1));
			break;
		case 3:
			ret.Add(generateTaskBoss(38,0));
			break;
		case 4:
			ret.Add (generateTask (BaseTask.SCORE, 900, -1,-1));
			break;
		case 5:
			ret.Add (generateTask (BaseTask.CANDY, 440, 3,-1));
			ret.Add (generateTask (BaseTask.CANDY, 440, 5,-1));
			ret.Add (generateTask (BaseTask.CANDY, 300, 12,-1));
			break;
		case 6:
			ret.Add(generateTaskBoss(7,0));
			break;
		case 7:
			ret.Add(generateTask(BaseTask.CANDY,120,6,-1));
			ret.Add(generateTaskBoss(-1,4));
			break;
		case 8:
			// Mission 8's boss passes 10 as its second argument and one name, Enemy14, built by
			// concatenation.
			ret.Add(generateTaskBoss(11,10,new string[]{"Enemy"+14}));
			break;
		case 9:
			// Mission 9 puts the candy task with -1 as its third argument first, before the two
			// that pass 2 and 1.
			ret.Add (generateTask (BaseTask.CANDY, 1500, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 400, 2,-1));
			ret.Add (generateTask (BaseTask.CANDY, 400, 1,-1));
			break;
		case 10:
			ret.Add (generateTask (BaseTask.SCORE, 2100, -1,-1));
			break;
		case 11:
			ret.Add(generateTaskBoss(39,0));
			break;
		case 12:
			// Two names, Enemy32 and Enemy33, go with this boss. Mission 12's second boss task has
			// first argument 0, which mission 12's enemy list also holds.
			ret.Add(generateTaskBoss(31,10,new string[]{"Enemy"+32,"Enemy"+33}));
			ret.Add(generateTaskBoss(0,0));
			break;
		case 13:
			ret.Add (generateTask (BaseTask.CANDY, 1600, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 700, 5,-1));
			break;
		case 14:
			ret.Add (generateTask (BaseTask.CANDY, 1200, -1,-1));
			break;
		case 15:
			ret.Add(generateTask(BaseTask.CANDY,500,7,-1));
			ret.Add(generateTask(BaseTask.CANDY,130,6,-1));
			break;
		case 16:
			ret.Add (generateTask (BaseTask.SCORE, 2200, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 20, 14,-1));
			break;
		case 17:
			ret.Add(generateTaskDefender(Equipments.Ice,120));
			ret.Add (generateTask (BaseTask.SCORE, 2300, -1,-1));
			break;
		case 18:
			ret.Add(generateTaskBoss(8,0));
			break;
		case 19:
			// This mission uses two length tasks, one with -1 as its third argument and one
			// with 4.
			ret.Add (generateTask (BaseTask.LENGTH, 2, -1, 11));
			ret.Add (generateTask (BaseTask.LENGTH, 0, 4, 9));
			break;
		case 20:
			ret.Add (generateTask (BaseTask.CANDY, 600, 2,-1));
			ret.Add (generateTask (BaseTask.CANDY, 600, 3,-1));
			break;
		case 21:
			ret.Add (generateTask (BaseTask.CANDY, 1400, -1,-1));
			ret.Add (generateTask (BaseTask.SCORE, 2500, -1,-1));
			break;
		case 22:
			ret.Add(generateTaskBoss(39,0));
			break;
		case 23:
			// Mission 23 has two length tasks; the second passes 3 and 5 where the first passes -1
			// and 7.
			ret.Add (generateTask (BaseTask.LENGTH, 6, -1, 7));
			ret.Add (generateTask (BaseTask.LENGTH, 3, 3, 5));
			break;
		case 24:
			ret.Add(generateTaskBoss(-1,3));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// Six ids is the most any mission here writes (missions 13, 14 and 15), well within
		// fifteen slots.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int pos = 0;
		switch(_mission)
		{
		case 1:
			// Mission 1 writes 29 twice, into slots 0 and 1, and 29 is also its boss task's first
			// argument.
			ret[pos++] = 29;
			ret[pos++] = 29;
			break;
		case 2:
			ret[pos++] = 6;
			ret[pos++] = 20;
			ret[pos++] = 27;
			ret[pos++] = 23;
			break;
		case 3:
			ret[pos++] = 31;
			ret[pos++] = 38;
			break;
		case 4:
			ret[pos++] = 1;
			ret[pos++] = 22;
			ret[pos++] = 0;
			break;
		case 5:
			ret[pos++] = 30;
			ret[pos++] = 26;
			// Mission 5 lists 3 twice, in slots 2 and 4.
			ret[pos++] = 3;
			ret[pos++] = 19;
			ret[pos++] = 3;
			break;
		case 6:
			ret[pos++] = 31;
			ret[pos++] = 7;
			break;
		case 7:
			ret[pos++] = 23;
			ret[pos++] = 29;
			ret[pos++] = 0;
			ret[pos++] = 29;
			break;
		case 8:
			ret[pos++] = 21;
			ret[pos++] = 24;
			ret[pos++] = 18;
			ret[pos++] = 21;
			ret[pos++] = 19;
			break;
		case 9:
			ret[pos++] = 26;
			ret[pos++] = 31;
			ret[pos++] = 23;
			ret[pos++] = 1;
			ret[pos++] = 26;
			break;
		case 10:
			ret[pos++] = 29;
			ret[pos++] = 20;
			ret[pos++] = 30;
			ret[pos++] = 29;
			break;
		case 11:
			ret[pos++] = 21;
			ret[pos++] = 39;
			break;
		case 12:
			ret[pos++] = 22;
			ret[pos++] = 24;
			ret[pos++] = 0;
			break;
		case 13:
			ret[pos++] = 23;
			ret[pos++] = 27;
			ret[pos++] = 3;
			ret[pos++] = 22;
			ret[pos++] = 31;
			ret[pos++] = 20;
			break;
		case 14:
			ret[pos++] = 22;
			ret[pos++] = 26;
			ret[pos++] = 21;
			ret[pos++] = 19;
			ret[pos++] = 2;
			ret[pos++] = 26;
			break;
		case 15:
			ret[pos++] = 31;
			ret[pos++] = 30;
			ret[pos++] = 4;
			ret[pos++] = 26;
			ret[pos++] = 20;
			ret[pos++] = 7;
			break;
		case 16:
			ret[pos++] = 29;
			ret[pos++] = 18;
			ret[pos++] = 25;
			ret[pos++] = 19;
			ret[pos++] = 29;
			break;
		case 17:
			ret[pos++] = 0;
			ret[pos++] = 27;
			ret[pos++] = 7;
			ret[pos++] = 22;
			ret[pos++] = 23;
			break;
		case 18:
			ret[pos++] = 31;
			ret[pos++] = 8;
			break;
		case 19:
			ret[pos++] = 31;
			ret[pos++] = 4;
			ret[pos++] = 2;
			ret[pos++] = 30;
			break;
		case 20:
			ret[pos++] = 6;
			ret[pos++] = 30;
			ret[pos++] = 31;
			ret[pos++] = 30;
			ret[pos++] = 8;
			break;
		case 21:
			ret[pos++] = 29;
			ret[pos++] = 22;
			ret[pos++] = 20;
			ret[pos++] = 25;
			ret[pos++] = 29;
			break;
		case 22:
			// Mission 22's one id, 39, matches its boss task; mission 11 lists 39 too, after 21.
			ret[pos++] = 39;
			break;
		case 23:
			ret[pos++] = 23;
			ret[pos++] = 1;
			ret[pos++] = 31;
			ret[pos++] = 23;
			break;
		case 24:
			ret[pos++] = 5;
			ret[pos++] = 4;
			ret[pos++] = 7;
			break;
		}
		// For a matched mission, the slots from pos to 14 are the ones still -1 here; mission 24
		// leaves slots 3 to 14 at -1.
		return Converter.removeValueFromArray (ret,-1);
	}
}

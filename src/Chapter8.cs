/// <summary>
/// Gives the task list and enemy-id list for missions 1 to 16, picked by the inherited _mission.
/// getTasks sets id to 0 and adds two or three tasks to most missions through the inherited
/// generate helpers, with several missions holding two boss tasks. getEnemies writes ids in order
/// into a fifteen-slot buffer of -1 and passes it with -1 to Converter.removeValueFromArray.
/// </summary>
public class Chapter8: Chapter
{
	public Chapter8()
	{
	}
	
	public override System.Collections.Generic.List<BaseTask> getTasks()
	{
		// id is set to 0 before generation, so each call begins at 0 regardless of what earlier
		// calls did.
		id = 0;
		System.Collections.Generic.List<BaseTask> ret=new System.Collections.Generic.List<BaseTask>();
		switch (_mission){
		case 1:
			ret.Add (generateTask (BaseTask.CANDY, 800, 1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 800, 4,-1));
			ret.Add (generateTask (BaseTask.LENGTH, 3, -1, 9));
			break;
		case 2:
			// Mission 2 adds two boss tasks before a length task, so the list holds three
			// entries in that order.
			ret.Add (generateTaskBoss(8,0));
			ret.Add (generateTaskBoss(4,0));
			ret.Add (generateTask (BaseTask.LENGTH, 3, 4, 8));
			break;
		case 3:
			ret.Add (generateTask (BaseTask.SCORE, 3000, -1,-1));
			// Missions 3 and 14 both use boss arguments (39, 2), placed after the score task here
			// and before it in mission 14.
			ret.Add (generateTaskBoss(39,2));
			break;
		case 4:
			ret.Add (generateTask (BaseTask.CANDY, 2900, -1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 600, 13,-1));
			break;
		case 5:
			ret.Add (generateTask (BaseTask.SCORE, 3500, -1,-1));
			ret.Add (generateTask (BaseTask.LENGTH, 0, -1, 10));
			ret.Add (generateTask (BaseTask.LENGTH, 0, 4, 8));
			break;
		case 6:
			ret.Add (generateTaskBoss(8,0));
			// Mission 6's two bosses, 8 and 23, are exactly the ids its enemy list writes; mission
			// 7 pairs 7 and 6 the same way.
			ret.Add (generateTaskBoss(23,0));
			break;
		case 7:
			ret.Add (generateTaskBoss(7,0));
			ret.Add (generateTaskBoss(6,0));
			break;
		case 8:
			ret.Add (generateTask (BaseTask.CANDY, 1000, 1,-1));
			ret.Add (generateTask (BaseTask.CANDY, 1000, 2,-1));
			ret.Add (generateTask (BaseTask.CANDY, 1000, 5,-1));
			break;
		case 9:
			ret.Add (generateTaskBoss(4,0));
			ret.Add (generateTaskBoss(3,2));
			break;
		case 10:
			ret.Add (generateTask (BaseTask.CANDY, 300, 14,-1));
			ret.Add (generateTaskBomb((int)Color.colors.Magnet,400));
			break;
		case 11:
			ret.Add (generateTask (BaseTask.CANDY, 4000, -1,-1));
			ret.Add (generateTaskDefender(Equipments.Wind,200));
			break;
		case 12:
			ret.Add (generateTask (BaseTask.CANDY, 200, 6,-1));
			ret.Add (generateTask (BaseTask.CANDY, 650, 2,-1));
			ret.Add (generateTask (BaseTask.SCORE, 2600, -1,-1));
			break;
		case 13:
			ret.Add(generateTaskBoss(-1,4));
			ret.Add (generateTask (BaseTask.CANDY, 1400, 5,-1));
			ret.Add (generateTask (BaseTask.CANDY, 1000, 7,-1));
			break;
		case 14:
			ret.Add (generateTaskBoss(39,2));
			ret.Add (generateTask (BaseTask.SCORE, 5000, -1,-1));
			break;
		case 15:
			// This boss task passes -1 as its first argument, the form several chapters use
			// alongside candy goals.
			ret.Add(generateTaskBoss(-1,6));
			ret.Add (generateTask (BaseTask.CANDY, 4500, -1,-1));
			break;
		case 16:
			// Mission 16 has a single boss task, and its enemy list holds that boss's first
			// argument, 10, alone.
			ret.Add (generateTaskBoss(10,0));
			break;
		}
		return ret;
	}
	
	public override int[] getEnemies()
	{
		// Missions 2 and 4 write seven ids each, the most in this file, which is still within
		// fifteen slots.
		int[] ret = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int pos = 0;
		switch(_mission)
		{
		case 1:
			ret[pos++] = 29;
			ret[pos++] = 0;
			break;
		case 2:
			// Mission 2 writes 8 and 4 twice each, and the repeats sit in slots 5 and 6.
			ret[pos++] = 8;
			ret[pos++] = 4;
			ret[pos++] = 26;
			ret[pos++] = 31;
			ret[pos++] = 30;
			ret[pos++] = 8;
			ret[pos++] = 4;
			break;
		case 3:
			ret[pos++] = 38;
			ret[pos++] = 2;
			ret[pos++] = 39;
			break;
		case 4:
			ret[pos++] = 30;
			ret[pos++] = 29;
			ret[pos++] = 22;
			ret[pos++] = 21;
			ret[pos++] = 27;
			ret[pos++] = 5;
			ret[pos++] = 29;
			break;
		case 5:
			ret[pos++] = 30;
			ret[pos++] = 29;
			ret[pos++] = 26;
			ret[pos++] = 31;
			ret[pos++] = 0;
			break;
		case 6:
			ret[pos++] = 8;
			ret[pos++] = 23;
			break;
		case 7:
			ret[pos++] = 7;
			ret[pos++] = 6;
			break;
		case 8:
			ret[pos++] = 8;
			ret[pos++] = 26;
			ret[pos++] = 7;
			ret[pos++] = 29;
			ret[pos++] = 20;
			ret[pos++] = 2;
			break;
		case 9:
			// Mission 9 writes 3 twice around 4; these are the first arguments of its two boss
			// tasks.
			ret[pos++] = 3;
			ret[pos++] = 4;
			ret[pos++] = 3;
			break;
		case 10:
			ret[pos++] = 31;
			ret[pos++] = 26;
			ret[pos++] = 27;
			ret[pos++] = 6;
			break;
		case 11:
			ret[pos++] = 6;
			ret[pos++] = 31;
			ret[pos++] = 26;
			ret[pos++] = 0;
			break;
		case 12:
			ret[pos++] = 8;
			ret[pos++] = 4;
			ret[pos++] = 22;
			ret[pos++] = 2;
			break;
		case 13:
			ret[pos++] = 8;
			ret[pos++] = 0;
			ret[pos++] = 7;
			ret[pos++] = 5;
			break;
		case 14:
			// Mission 14 lists 39 in slots 0 and 2 with 3 between them.
			ret[pos++] = 39;
			ret[pos++] = 3;
			ret[pos++] = 39;
			break;
		case 15:
			ret[pos++] = 4;
			ret[pos++] = 9;
			break;
		case 16:
			ret[pos++] = 10;
			break;
		}
		// pos ends equal to the number of ids written for the mission, for example 7 for mission
		// 4, leaving slots 7 to 14 at -1.
		return Converter.removeValueFromArray (ret,-1);
	}
}

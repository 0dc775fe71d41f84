/*
 * Builds the list of objectives for a chapter and mission of the game. generateTasks switches on
 * chapter and then on mission, and calls one of four private factories. Each factory creates a
 * BaseTask subclass and stamps it with the next value of the static id counter. Because
 * generateTasks resets that counter first, ids within one returned list run 0, 1, 2 in the order
 * the tasks were added. A chapter or mission that is not listed gets three default objectives
 * instead of an empty list, and getTaskMessages looks up text for the same pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameTask {
    /// <summary>
    /// Shared by all four factories, each of which assigns its current value to a task and then
    /// increments it; only generateTasks resets it to 0.
    /// </summary>
    static int id;

    /// <summary>
    /// Returns a new list on every call. Chapters 1 to 8 are handled, with missions 1–24, 1–23,
    /// 1–18, 1–22, 1–15, 1–17, 1–24 and 1–16 respectively. Any pair outside those ranges matches no
    /// case and falls through to the default block at the end.
    /// </summary>
    public static List<BaseTask> generateTasks(int chapter, int mission) {
        List<BaseTask> tasks = new List<BaseTask>();
        // Reset before any factory runs so the first task of this mission gets id 0; without it,
        // ids would keep climbing from the previous call.
        id = 0;
        switch(chapter) {
            case 1: switch(mission) {
                  case 1:
                    // Example: chapter 1 mission 1 gives a type-1 task with count 4 (id 0), then
                    // an unnamed boss task with maxCount 0 (id 1).
                    tasks.Add(generateTask(1,4));
                    tasks.Add(generateTaskBoss());
                    break;
                  case 2:
                    tasks.Add(generateTaskBoss());
                    break;
                  case 3:
                    // bossId -1 leaves the boss without a name while still setting maxCount, here
                    // 2.
                    tasks.Add(generateTaskBoss(-1,2));
                    break;
                  case 4:
                    // Bomb 14 with maxCount 4; color -1 and length 0 are passed explicitly but
                    // equal the factory defaults.
                    tasks.Add(generateTaskBomb(14,4,-1,0));
                    tasks.Add(generateTaskBoss());
                    break;
                  case 5:
                    tasks.Add(generateTaskBoss());
                    break;
                  case 6:
                    tasks.Add(generateTaskBoss(-1,2));
                    break;
                  case 7:
                    tasks.Add(generateTask(1,15));
                    break;
                  case 8:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 9:
                    // Count 5 and param1 1, which generateTask stores as color for
                    // CandyTask-producing types; param2 -1 is the default.
                    tasks.Add(generateTask(1,5,1,-1));
                    break;
                  case 10:
                    // A bossId other than -1 names the boss "Enemy" plus the number, so 19 gives
                    // Enemy19 with maxCount 0.
                    tasks.Add(generateTaskBoss(19));
                    break;
                  case 11:
                    tasks.Add(generateTask(2,30));
                    break;
                  case 12:
                    // Two tasks of the same type and count that differ only in param1 (2 then 3)
                    // receive ids 0 and 1.
                    tasks.Add(generateTask(1,8,2,-1));
                    tasks.Add(generateTask(1,8,3,-1));
                    break;
                  case 13:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 14:
                    tasks.Add(generateTask(1,18,8,-1));
                    break;
                  case 15:
                    tasks.Add(generateTaskBoss(35));
                    break;
                  case 16:
                    tasks.Add(generateTask(1,40));
                    break;
                  case 17:
                    tasks.Add(generateTask(1,18,4,-1));
                    tasks.Add(generateTaskBomb(15,5,-1,0));
                    break;
                  case 18:
                    tasks.Add(generateTaskBoss(24));
                    break;
                  case 19:
                    // Single-argument form: count defaults to 0 and both params to -1.
                    tasks.Add(generateTask(7));
                    break;
                  case 20:
                    tasks.Add(generateTask(2,80));
                    tasks.Add(generateTaskBomb(16,10,-1,0));
                    break;
                  case 21:
                    tasks.Add(generateTask(1,20,2,-1));
                    tasks.Add(generateTask(1,20,1,-1));
                    break;
                  case 22:
                    tasks.Add(generateTaskBoss(-1,3));
                    // Defender with only an id: maxCount takes that factory's default of -1,
                    // unlike the other factories, whose count defaults to 0.
                    tasks.Add(generateTaskDefender(11));
                    break;
                  case 23:
                    tasks.Add(generateTaskBoss(9));
                    break;
                  case 24:
                    tasks.Add(generateTaskBoss(10));
                    break;
                } break;
            case 2: switch(mission) {
                  case 1:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 2:
                    // Named boss with a count: name Enemy20, maxCount 3, no sub-bosses.
                    tasks.Add(generateTaskBoss(20,3));
                    break;
                  case 3:
                    tasks.Add(generateTask(1,120));
                    // Defender 10 with maxCount 20 and the default color -1.
                    tasks.Add(generateTaskDefender(10,20));
                    break;
                  case 4:
                    tasks.Add(generateTask(2,150));
                    break;
                  case 5:
                    tasks.Add(generateTask(1,20,12,-1));
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 6:
                    tasks.Add(generateTaskBoss(11,6));
                    break;
                  case 7:
                    tasks.Add(generateTaskBoss(34));
                    break;
                  case 8:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 9:
                    tasks.Add(generateTaskBoss(37));
                    break;
                  case 10:
                    // Count 0, param1 1, param2 7; param2 is kept, as length, only when the type
                    // is handled as TRAIN, and dropped for other types.
                    tasks.Add(generateTask(3,0,1,7));
                    tasks.Add(generateTask(3,8,3,7));
                    break;
                  case 11:
                    tasks.Add(generateTask(1,160,2,-1));
                    break;
                  case 12:
                    tasks.Add(generateTaskBomb(14,50,-1,0));
                    break;
                  case 13:
                    tasks.Add(generateTaskBoss(34));
                    break;
                  case 14:
                    tasks.Add(generateTask(1,45,12,-1));
                    tasks.Add(generateTask(1,80,5,-1));
                    break;
                  case 15:
                    tasks.Add(generateTask(2,200));
                    tasks.Add(generateTask(1,50,2,-1));
                    break;
                  case 16:
                    tasks.Add(generateTask(1,260));
                    break;
                  case 17:
                    tasks.Add(generateTaskBoss(6));
                    break;
                  case 18:
                    // Bomb 14 with count 0 and color 7; the next line adds bomb 14 again with
                    // count 4 and color 1 as a separate task with id 1.
                    tasks.Add(generateTaskBomb(14,0,7,0));
                    tasks.Add(generateTaskBomb(14,4,1,0));
                    break;
                  case 19:
                    tasks.Add(generateTask(1,280));
                    tasks.Add(generateTask(3,4,3,5));
                    break;
                  case 20:
                    tasks.Add(generateTask(2,300));
                    tasks.Add(generateTask(1,40,8,-1));
                    break;
                  case 21:
                    // The defender comes first here, so it gets id 0 and the type-1 task gets id
                    // 1.
                    tasks.Add(generateTaskDefender(12,36));
                    tasks.Add(generateTask(1,25,12,-1));
                    break;
                  case 22:
                    tasks.Add(generateTaskBoss(-1,5));
                    break;
                  case 23:
                    tasks.Add(generateTask(1,25,7,-1));
                    tasks.Add(generateTask(1,300));
                    tasks.Add(generateTask(1,50,5,-1));
                    break;
                } break;
            case 3: switch(mission) {
                  case 1:
                    tasks.Add(generateTaskBoss(36));
                    break;
                  case 2:
                    tasks.Add(generateTaskBoss(37));
                    break;
                  case 3:
                    // The fifth argument passes subColors {1}; generateTask keeps that array
                    // reference only on CandyTask-producing types.
                    tasks.Add(generateTask(3,5,3,5,new int[]{1}));
                    tasks.Add(generateTask(1,30,12,-1));
                    break;
                  case 4:
                    tasks.Add(generateTask(1,50,9,-1));
                    tasks.Add(generateTask(1,120,2,-1));
                    tasks.Add(generateTask(1,120,4,-1));
                    break;
                  case 5:
                    // Two-argument bomb form: color stays -1 and length 0.
                    tasks.Add(generateTaskBomb(14,80));
                    tasks.Add(generateTask(1,65,8,-1));
                    break;
                  case 6:
                    tasks.Add(generateTaskBoss(1));
                    break;
                  case 7:
                    tasks.Add(generateTaskBomb(15,45));
                    tasks.Add(generateTask(1,40,12,-1));
                    break;
                  case 8:
                    // Identical arguments on two lines still create two distinct task objects, ids
                    // 0 and 1.
                    tasks.Add(generateTask(1,55,12,-1));
                    tasks.Add(generateTask(1,55,12,-1));
                    break;
                  case 9:
                    tasks.Add(generateTask(1,300));
                    tasks.Add(generateTask(1,50,6,-1));
                    break;
                  case 10:
                    tasks.Add(generateTask(7,10));
                    break;
                  case 11:
                    // param1 is -1 here, the same as the default, while param2 is 5.
                    tasks.Add(generateTask(3,3,-1,5));
                    tasks.Add(generateTask(3,2,3,7));
                    break;
                  case 12:
                    tasks.Add(generateTaskBoss(-1,4));
                    tasks.Add(generateTask(1,400));
                    break;
                  case 13:
                    tasks.Add(generateTask(2,500));
                    break;
                  case 14:
                    // Enemy34 with maxCount 2; the same boss number appears elsewhere with the
                    // default count 0.
                    tasks.Add(generateTaskBoss(34,2));
                    break;
                  case 15:
                    tasks.Add(generateTask(2,600));
                    break;
                  case 16:
                    tasks.Add(generateTask(1,50,1,-1));
                    tasks.Add(generateTask(1,50,2,-1));
                    tasks.Add(generateTask(1,50,3,-1));
                    break;
                  case 17:
                    tasks.Add(generateTaskBoss(-1,5));
                    break;
                  case 18:
                    tasks.Add(generateTask(1,60,6,-1));
                    break;
                } break;
            case 4: switch(mission) {
                  case 1:
                    tasks.Add(generateTaskBoss(-1,4));
                    break;
                  case 2:
                    // subBosses uses the same "Enemy" plus number scheme as the name, giving one
                    // entry, Enemy14; the main boss is Enemy12 with maxCount 8.
                    tasks.Add(generateTaskBoss(12,8,new string[]{"Enemy" + 14}));
                    break;
                  case 3:
                    tasks.Add(generateTask(1,500));
                    tasks.Add(generateTask(1,50,13,-1));
                    break;
                  case 4:
                    tasks.Add(generateTaskBoss(3));
                    break;
                  case 5:
                    tasks.Add(generateTask(1,60,13,-1));
                    tasks.Add(generateTask(1,60,6,-1));
                    tasks.Add(generateTask(1,160,3,-1));
                    break;
                  case 6:
                    tasks.Add(generateTask(1,160,2,-1));
                    tasks.Add(generateTask(1,160,1,-1));
                    tasks.Add(generateTask(1,160,4,-1));
                    break;
                  case 7:
                    tasks.Add(generateTaskBoss(11,8,new string[]{"Enemy" + 14}));
                    // Passing null for subBosses has the same result as omitting it.
                    tasks.Add(generateTaskBoss(12,4,null));
                    break;
                  case 8:
                    tasks.Add(generateTask(1,800));
                    break;
                  case 9:
                    tasks.Add(generateTask(2,950));
                    break;
                  case 10:
                    tasks.Add(generateTask(1,330,3,-1));
                    tasks.Add(generateTask(1,100,10,-1));
                    break;
                  case 11:
                    tasks.Add(generateTask(3,0,4,9));
                    tasks.Add(generateTask(1,50,13,-1));
                    break;
                  case 12:
                    tasks.Add(generateTask(3,3,-1,10));
                    tasks.Add(generateTask(1,60,8,-1));
                    break;
                  case 13:
                    tasks.Add(generateTaskBoss(-1,4));
                    break;
                  case 14:
                    tasks.Add(generateTaskBomb(15,150));
                    tasks.Add(generateTask(1,100,6,-1));
                    break;
                  case 15:
                    tasks.Add(generateTaskDefender(12,50));
                    tasks.Add(generateTask(1,100,7,-1));
                    break;
                  case 16:
                    tasks.Add(generateTask(1,800));
                    tasks.Add(generateTask(1,200,5,-1));
                    tasks.Add(generateTask(1,200,2,-1));
                    break;
                  case 17:
                    tasks.Add(generateTaskBoss(-1,7));
                    break;
                  case 18:
                    tasks.Add(generateTask(2,1100));
                    tasks.Add(generateTask(1,100,10,-1));
                    break;
                  case 19:
                    tasks.Add(generateTask(1,120,10,-1));
                    tasks.Add(generateTask(1,100,6,-1));
                    break;
                  case 20:
                    // Two sub-boss names, Enemy32 and Enemy33, are stored as given under Enemy12
                    // with maxCount 14.
                    tasks.Add(generateTaskBoss(12,14,new string[]{"Enemy" + 32,"Enemy" + 33}));
                    break;
                  case 21:
                    tasks.Add(generateTaskBoss(5));
                    break;
                  case 22:
                    tasks.Add(generateTaskBoss(-1,6));
                    break;
                } break;
            case 5: switch(mission) {
                  case 1:
                    tasks.Add(generateTask(2,1300));
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 2:
                    tasks.Add(generateTaskBomb(15,190));
                    tasks.Add(generateTask(1,240,1,-1));
                    break;
                  case 3:
                    // Count 500 and param1 8, with the two-entry subColors array {10, 9}.
                    tasks.Add(generateTask(1,500,8,-1, new int[]{10,9}));
                    break;
                  case 4:
                    // Defender 16 with maxCount 1 and color -1.
                    tasks.Add(generateTaskDefender(16,1));
                    break;
                  case 5:
                    tasks.Add(generateTask(1,330,2,-1));
                    tasks.Add(generateTask(1,380,5,-1));
                    tasks.Add(generateTask(1,390,4,-1));
                    break;
                  case 6:
                    tasks.Add(generateTask(2,1500));
                    break;
                  case 7:
                    tasks.Add(generateTaskBoss(12,8));
                    // The second task (id 1) is Enemy32 with maxCount 7 and one sub-boss, Enemy33.
                    tasks.Add(generateTaskBoss(32,7,new string[]{"Enemy" + 33}));
                    break;
                  case 8:
                    tasks.Add(generateTaskBoss(2));
                    break;
                  case 9:
                    tasks.Add(generateTask(1,150,13,-1));
                    tasks.Add(generateTask(1,220,7,-1));
                    break;
                  case 10:
                    tasks.Add(generateTask(7,10));
                    break;
                  case 11:
                    tasks.Add(generateTask(2,300));
                    break;
                  case 12:
                    tasks.Add(generateTaskBoss(-1,4));
                    break;
                  case 13:
                    tasks.Add(generateTask(1,800));
                    tasks.Add(generateTaskBomb(14,100));
                    break;
                  case 14:
                    tasks.Add(generateTask(1,500,5,-1));
                    tasks.Add(generateTask(1,200,10,-1));
                    break;
                  case 15:
                    tasks.Add(generateTaskBoss(4));
                    break;
                } break;
            case 6: switch(mission) {
                  case 1:
                    tasks.Add(generateTask(1,100,7,-1));
                    // Bomb 14, count 100, color 0, length 2, subColors {3}; color 0 differs from
                    // the -1 default.
                    tasks.Add(generateTaskBomb(14,100,0,2, new int[]{3}));
                    break;
                  case 2:
                    tasks.Add(generateTaskBomb(15,220));
                    tasks.Add(generateTask(1,110,6,-1));
                    break;
                  case 3:
                    // Defender 16 again, now with maxCount 500.
                    tasks.Add(generateTaskDefender(16,500));
                    break;
                  case 4:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                  case 5:
                    tasks.Add(generateTask(1,155,8,-1));
                    tasks.Add(generateTask(1,400,4,-1));
                    break;
                  case 6:
                    tasks.Add(generateTask(2,1900));
                    break;
                  case 7:
                    tasks.Add(generateTask(7,6));
                    tasks.Add(generateTask(1,60,13,-1));
                    break;
                  case 8:
                    // bossId 0 is not -1, so the name Enemy0 is set and maxCount stays 0.
                    tasks.Add(generateTaskBoss(0));
                    break;
                  case 9:
                    tasks.Add(generateTask(1,220,7,-1));
                    tasks.Add(generateTask(3,3,-1,10));
                    break;
                  case 10:
                    tasks.Add(generateTaskBoss(32,5,new string[]{"Enemy" + 33}));
                    tasks.Add(generateTaskBoss(2));
                    break;
                  case 11:
                    tasks.Add(generateTask(1,1100));
                    break;
                  case 12:
                    tasks.Add(generateTask(2,300));
                    break;
                  case 13:
                    // Three tasks: two bomb-14 tasks with different counts, colors and lengths,
                    // then an unnamed boss with maxCount 4; their ids are 0, 1 and 2.
                    tasks.Add(generateTaskBomb(14,0,5,4));
                    tasks.Add(generateTaskBomb(14,2,4,2));
                    tasks.Add(generateTaskBoss(-1,4));
                    break;
                  case 14:
                    tasks.Add(generateTask(2,1400));
                    tasks.Add(generateTaskBoss(0));
                    break;
                  case 15:
                    tasks.Add(generateTask(1,1200));
                    // Type 3 with count 0, param1 -1 and param2 15, added after a type-1 task with
                    // count 1200.
                    tasks.Add(generateTask(3,0,-1,15));
                    break;
                  case 16:
                    tasks.Add(generateTaskBoss(9));
                    break;
                  case 17:
                    // Type 6 with count 3 and default params.
                    tasks.Add(generateTask(6,3));
                    break;
                } break;
            case 7: switch(mission) {
                  case 1:
                    tasks.Add(generateTaskBoss(29,3));
                    break;
                  case 2:
                    tasks.Add(generateTask(1,250,12,-1));
                    tasks.Add(generateTask(1,250,8,-1));
                    tasks.Add(generateTask(1,250,10,-1));
                    break;
                  case 3:
                    tasks.Add(generateTaskBoss(38));
                    break;
                  case 4:
                    tasks.Add(generateTask(2,900));
                    break;
                  case 5:
                    tasks.Add(generateTask(1,440,3,-1));
                    tasks.Add(generateTask(1,440,5,-1));
                    tasks.Add(generateTask(1,300,12,-1));
                    break;
                  case 6:
                    tasks.Add(generateTaskBoss(7));
                    break;
                  case 7:
                    tasks.Add(generateTask(1,400,6,-1));
                    tasks.Add(generateTaskBoss(-1,4));
                    break;
                  case 8:
                    tasks.Add(generateTaskBoss(11,15,new string[]{"Enemy" + 14}));
                    break;
                  case 9:
                    tasks.Add(generateTask(1,1500));
                    tasks.Add(generateTask(1,400,2,-1));
                    tasks.Add(generateTask(1,400,1,-1));
                    break;
                  case 10:
                    tasks.Add(generateTask(2,2100));
                    break;
                  case 11:
                    tasks.Add(generateTaskBoss(38));
                    break;
                  case 12:
                    // Enemy31 with maxCount 10 and sub-bosses Enemy32 and Enemy33, followed by
                    // Enemy0 with maxCount 0.
                    tasks.Add(generateTaskBoss(31,10,new string[]{"Enemy" + 32,"Enemy" + 33}));
                    tasks.Add(generateTaskBoss(0));
                    break;
                  case 13:
                    tasks.Add(generateTask(1,1600));
                    tasks.Add(generateTask(1,700,5,-1));
                    break;
                  case 14:
                    tasks.Add(generateTask(1,1800));
                    break;
                  case 15:
                    tasks.Add(generateTask(1,500,7,-1));
                    tasks.Add(generateTask(1,500,6,-1));
                    break;
                  case 16:
                    tasks.Add(generateTask(2,2200));
                    tasks.Add(generateTask(1,20,14,-1));
                    break;
                  case 17:
                    tasks.Add(generateTaskDefender(13,300));
                    tasks.Add(generateTask(2,2300));
                    break;
                  case 18:
                    tasks.Add(generateTaskBoss(8));
                    break;
                  case 19:
                    tasks.Add(generateTask(3,2,-1,11));
                    tasks.Add(generateTask(3,0,4,9));
                    break;
                  case 20:
                    tasks.Add(generateTask(1,600,2,-1));
                    tasks.Add(generateTask(1,600,3,-1));
                    break;
                  case 21:
                    tasks.Add(generateTask(1,1400));
                    tasks.Add(generateTask(2,2500));
                    break;
                  case 22:
                    tasks.Add(generateTaskBoss(38));
                    break;
                  case 23:
                    tasks.Add(generateTask(3,6,-1,7));
                    tasks.Add(generateTask(3,3,3,5));
                    break;
                  case 24:
                    tasks.Add(generateTaskBoss(-1,3));
                    break;
                } break;
            case 8: switch(mission) {
                  case 1:
                    tasks.Add(generateTask(1,800,1,-1));
                    tasks.Add(generateTask(1,800,4,-1));
                    // The third task mixes type 3, count 3, param1 -1 and param2 9, giving id 2.
                    tasks.Add(generateTask(3,3,-1,9));
                    break;
                case 2:
                    tasks.Add(generateTaskBoss(8));
                    tasks.Add(generateTaskBoss(4));
                    // Added after two named bosses, so this type-3 task gets id 2.
                    tasks.Add(generateTask(3,3,4,8));
                    break;
                  case 3:
                    tasks.Add(generateTask(2,3000));
                    tasks.Add(generateTaskBoss(39,2));
                    break;
                  case 4:
                    tasks.Add(generateTask(1,2900));
                    tasks.Add(generateTask(1,600,13,-1));
                    break;
                  case 5:
                    tasks.Add(generateTask(2,3500));
                    tasks.Add(generateTask(3,0,-1,10));
                    tasks.Add(generateTask(3,0,4,8));
                    break;
                  case 6:
                    tasks.Add(generateTaskBoss(8));
                    tasks.Add(generateTaskBoss(23));
                    break;
                  case 7:
                    tasks.Add(generateTaskBoss(7));
                    tasks.Add(generateTaskBoss(6));
                    break;
                  case 8:
                    tasks.Add(generateTask(1,1000,1,-1));
                    tasks.Add(generateTask(1,1000,2,-1));
                    tasks.Add(generateTask(1,1000,5,-1));
                    break;
                  case 9:
                    tasks.Add(generateTaskBoss(4));
                    // Enemy3 with maxCount 2, added after Enemy4 with the default 0.
                    tasks.Add(generateTaskBoss(3,2));
                    break;
                  case 10:
                       tasks.Add(generateTask(1,300,14,-1));
                       tasks.Add(generateTaskDefender(15,400));
                    break;
                  case 11:
                    tasks.Add(generateTask(1,4000));
                    tasks.Add(generateTaskDefender(12,560));
                    break;
                  case 12:
                    tasks.Add(generateTask(1,450,6,-1));
                    tasks.Add(generateTask(1,650,2,-1));
                    tasks.Add(generateTask(2,2600));
                    break;
                  case 13:
                    tasks.Add(generateTaskBoss(-1,4));
                    tasks.Add(generateTask(1,1400,5,-1));
                    tasks.Add(generateTask(1,1000,7,-1));
                    break;
                  case 14:
                    tasks.Add(generateTaskBoss(39));
                    // Type 2 with count 5000, added after the named boss Enemy39, so it gets id 1.
                    tasks.Add(generateTask(2,5000));
                    break;
                  case 15:
                    tasks.Add(generateTaskBoss(-1,6));
                    tasks.Add(generateTask(1,4500));
                    break;
                  case 16:
                    tasks.Add(generateTaskBoss(10));
                    break;
                } break;
        }
        // Reached for unknown chapters and for known chapters with an unlisted mission, such as
        // chapter 3 mission 19 or chapter 9 mission 1; every listed case adds at least one entry.
        if(tasks.Count == 0) {
             // Three type-1 tasks with count 1000 each, ids 0, 1 and 2.
             tasks.Add(generateTask(1,1000));
             tasks.Add(generateTask(1,1000));
             tasks.Add(generateTask(1,1000));
        }
        return tasks;
    }

     /// <summary>
     /// Casts type to ETaskType and fills the matching subclass. count, param1, param2 and
     /// subColors mean different things per type, and the ones a type does not use are ignored. A
     /// type that matches none of the five cases returns null without using up an id.
     /// </summary>
     static BaseTask generateTask(int type, int count = 0, int param1 = -1, int param2 = -1, int[] subColors = null) {
        switch((ETaskType)type) {
            // CANDY: count becomes maxCount, param1 the color, and subColors is kept; param2 is
            // ignored.
            case ETaskType.CANDY: {
                CandyTask candy = new CandyTask();
                candy.type = type;
                candy.id = id++;
                candy.maxCount = count;
                candy.color = param1;                
                candy.subColors = subColors;
                return candy;
            }
            // SCORE keeps only count, as maxCount; the params and subColors are dropped.
            case ETaskType.SCORE: {
                ScoreTask score = new ScoreTask();
                score.type = type;
                score.id = id++;
                score.maxCount = count;
                return score;
            }
            // GOTO stores count in to rather than maxCount.
            case ETaskType.GOTO: {
                GotoTask gotoTask = new GotoTask();
                gotoTask.type = type;
                gotoTask.id = id++;
                gotoTask.to = count;
                return gotoTask;
            }
            // TRAIN uses the same CandyTask class as CANDY and adds length from param2.
            case ETaskType.TRAIN: {
                CandyTask candy = new CandyTask();
                candy.type = type;
                candy.id = id++;
                candy.maxCount = count;                
                candy.color = param1;
                candy.length = param2;
                candy.subColors = subColors;                
                return candy;
            }
            // VISIBLE_TASK builds a BossTask carrying only type and id. Unlike generateTaskBoss,
            // it sets no maxCount and keeps the passed type instead of BOSS.
            case ETaskType.VISIBLE_TASK: {
                BossTask boss = new BossTask();
                boss.type = type;
                boss.id = id++;
                return boss;
            }
        }
        // Reached only when the cast value matches no case; id is left unchanged.
        return null;
    }

    /// <summary>
    /// Produces a BOSS-type task whatever the arguments; bossId -1 means no name.
    /// </summary>
    static BaseTask generateTaskBoss(int bossId = -1, int count = 0, string[] subBosses = null) {
        BossTask boss = new BossTask();
        boss.type = (int)ETaskType.BOSS;
        boss.id = id++;
        boss.maxCount = count;
        // subBosses is stored only when a name is given, so with bossId -1 any sub-boss array is
        // discarded.
        if(bossId != -1) {
            boss.name = "Enemy" + bossId;
            boss.subBosses = subBosses;
        }        
        return boss;
    }

    /// <summary>
    /// Copies every argument into a BombTask of type BOMB; bomb holds the bomb number, and color -1
    /// and length 0 are the defaults.
    /// </summary>
    static BaseTask generateTaskBomb(int bomb, int count = 0, int color = -1, int length = 0, int[] subColors = null) {
        BombTask bombTask = new BombTask();
        bombTask.type = (int)ETaskType.BOMB;
        bombTask.id = id++;
        bombTask.bomb = bomb;
        bombTask.maxCount = count;
        bombTask.length = length;
        bombTask.color = color;
        bombTask.subColors = subColors;
        return bombTask;
    }

    /// <summary>
    /// Reuses BombTask with type DEFENDER and puts defenderId in its bomb field. length and
    /// subColors are not set here, and count defaults to -1.
    /// </summary>
    static BaseTask generateTaskDefender(int defenderId, int count = -1, int color = -1) {
        BombTask bombTask = new BombTask();
        bombTask.type = (int)ETaskType.DEFENDER;
        bombTask.bomb = defenderId;
        bombTask.id = id++;
        bombTask.maxCount = count;    
        bombTask.color = color;
        return bombTask;
    }

    /// <summary>
    /// Indexes Dictionary.tasks by chapter and then mission, the same pair generateTasks takes;
    /// unlike generateTasks, there is no default for an unlisted pair.
    /// </summary>
    public static string[] getTaskMessages(int chapter, int mission) {
        return Dictionary.tasks[chapter][mission];
    }
}

using UnityEngine;

/**
 * 
 * Базовый класс задания. Каждое конкретное задание его расширяет через наследование.
 * 
 **/

public class BaseTask {
    
    /// <summary>
    /// Type codes for the type field. Code 3 is LENGTH and sits between the score and bomb codes.
    /// </summary>
    public const int BOSS = 0;
    public const int CANDY = 1;
    public const int SCORE = 2;
    public const int LENGTH = 3;
    public const int BOMB = 4;
    public const int DEFENDER = 5;
    public const int GOTO = 6;
    public const int TIME = 7;
    public const int ELEMENT = 8;

    //тип задания
    public int type = 0;
    //id задания
    public int id = 0;
    //кол-во
    public int count = 0;
    //максимальное кол-во
    public int maxCount = 0;
    //выполнено или нет
    public bool completed = false;
}

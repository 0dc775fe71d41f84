/**
 * 
 * Задание, подразумевающее прихождения к конкретной локации
 * 
 * */

public class GotoTask : BaseTask {
    //id локации
    public int to = 0;
}

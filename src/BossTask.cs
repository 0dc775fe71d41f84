/**
 * 
 * Задание, подразумевающее взаимодействия с боссом
 * 
 * */

public class BossTask : BaseTask {
    //имя объекта босса с полным путем
    public string name;
    //имена дочерних объектов, участвующих в миссии
    public string[] subBosses;
}

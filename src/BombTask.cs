/**
 * 
 * Задание, подразумевающее использование бомбы
 * 
 * */

public class BombTask : BaseTask {
    //тип бомбы
    public int bomb;
    //длина кластера
    public int length;
    //цвет
    public int color;
    //субцвета
    public int[] subColors;
}

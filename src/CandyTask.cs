/**
 * 
 * Задание, подразумевающее уничтожение конфет
 * Поля могут быть нулевыми, в таком случае задание выполняется только на кол-во
 * 
 * */

public class CandyTask : BaseTask {
    //цвет
    public int color = -1;

    //длина кластера
    public int length;
    
    //массив дочерних цветов
    public int[] subColors;
}

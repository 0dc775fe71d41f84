/**
 * 
 * Класс, описывающий единицу магазина.
 * Поля имени, описания и т.д. используются для сохранения в файлы. В итоге получают JSON.
 * Именно такое представление единицы магазина удобно для хранения на сервере.
 * Title и caption это локализационные ключи, var, count и т.д. могут меняться в игре.
 * Поэтому, они не пригодны для сохранения на сервер.
 * 
 * */

public class ShopItemDescription {
    //ключь имени
    public string name;
    //ключь заголовка
    public string caption;
    //ключь описания
    public string description;
    /// <summary>
    /// Price and maxCount are plain values stored next to the localization keys.
    /// </summary>
    public int price;
    public int maxCount;
}

/*
 * Gives each of the 36 equipment kinds an int id from 0 to 35, and defines the Equipment record
 * that Model writes to the save file. The id constants are grouped into bullets, consumables and
 * characters, weather effects, and clothing. A saved Equipment holds an id together with its
 * count, price, bought and set flags, and the ids it is related to.
 */
using System.Xml.Serialization;

public class Equipments
{
    /// <summary>
    /// 36 is the highest id, Complect4 = 35, plus one, so every id sits below it; because it is
    /// static and not const, code can change it at runtime.
    /// </summary>
    public static int MAX_COUNT = 36;

    public const int BulletBombSmall = 0;
    public const int BulletMagnet = 1;
    public const int BulletPalitra = 2;

    public const int LifeFull = 3;
    public const int EnergyFull = 4;
    public const int Clover = 5;
    public const int IceCream = 6;
    public const int Chocolate = 7;
    public const int Desert = 8;
    public const int Angie = 9;
    public const int Martin = 10;
    public const int Anita = 11;


    public const int Wind = 12;
    public const int Ice = 13;
    public const int Lightning = 14;
    public const int DynamiteRain = 15;
    public const int Hail = 16;
    public const int HairBand1 = 17;
    public const int HairBand2 = 18;
    public const int HairBand3 = 19;
    public const int Skirt1 = 20;
    public const int Skirt2 = 21;
    public const int Korset = 22;
    public const int Vest1 = 23;
    public const int Jacket = 24;
    public const int Jacket2 = 25;
    public const int Fartuk = 26;
    public const int Glove = 27;
    public const int Shawl = 28;
    public const int Shoes = 29;
    public const int Stockings1 = 30;
    public const int Stockings2 = 31;
    public const int Complect1 = 32;
    public const int Complect2 = 33;
    public const int Complect3 = 34;
    public const int Complect4 = 35;
}

/// <summary>
/// XmlRoot only takes effect when an Equipment is serialized on its own; inside Model the element
/// name comes from Model's XmlArrayItem.
/// </summary>
[XmlRoot("Equipment")]
public class Equipment
{
    public int id;
    public int count;
    public int price;
    public bool bought;
    public bool setted;
    /// <summary>
    /// These element names are written into save files, so renaming them stops relatedIds from
    /// loading out of files saved earlier.
    /// </summary>
    [XmlArrayItem("ReleatedElement"), XmlArray("ReleatedElements")]
    public int[] relatedIds;

    /// <summary>
    /// Only id, count, bought and setted are set here; price stays 0 and relatedIds stays null.
    /// </summary>
    public static Equipment create(int id, int count = 0)
    {
        Equipment e = new Equipment();
        e.id = id;
        e.count = count;
        // create(5) gives count 0 and bought false, while create(5, 2) gives count 2 and bought
        // true.
        e.bought = count > 0;
        e.setted = false;

        return e;
    }
}

/*
 * A plain snapshot of GameModel's saved fields, which DataLoader copies in and out of for
 * XmlSerializer. Field names become XML element names, so renaming one stops that value from
 * loading out of saves made before the rename.
 */
using System.Xml.Serialization;

[XmlInclude(typeof(Equipment))]
[XmlRoot("Model")]
public class Model
{
    public string lang;
    /// <summary>
    /// Holds a DateTime.ToBinary value; GameAdsTimer treats 0 as never recorded, and dateContinue
    /// and dateAdShowed follow the same rule.
    /// </summary>
    public long dateMoney;
    public long dateContinue;
    public long dateAdShowed;
    public bool isStarted;
    public int[] hints;
    public int chapter;
    public int mission;
    public int money;
    public int keys;
    public int chapters;
    public float sensitivity;
    public float volSound;
    public float volMusic;
    public bool soundOn;

    [XmlArrayItem("Equipment"), XmlArray("Equipments")]
    public Equipment[] equipments;

    [XmlArrayItem("ChapterProgresses")]
    public int[] chaptersProgresses;

    [XmlArrayItem("TopScores")]
    public int[] chaptersScores;
}

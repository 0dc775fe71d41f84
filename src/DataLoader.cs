/*
 * Saves the single GameModel to an XML file and loads it back, with Model as the serialized
 * snapshot between them. To save, GameModel's fields are copied into a new Model and written to
 * disk. To load, the file is read into a Model and each field is copied back onto GameModel. The
 * first DataLoader to wake becomes Instance and survives scene changes, and it takes its GameModel
 * reference in Awake, so load and save need Awake to have run.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class DataLoader : MonoBehaviour
{
    private GameModel model;
    private static DataLoader _instance;
    private static bool _created;
    /// <summary>
    /// persistentDataPath is a per-user folder that Unity keeps between runs of the app, so the
    /// save file outlives restarts.
    /// </summary>
    private static string PATH = Path.Combine(Application.persistentDataPath, "saveDatas.xml");

    public static DataLoader Instance
    {
        get { return _instance; }
    }

    // Use this for initialization
    void Awake()
    {
        // Only the first instance to wake sets Instance and a model; a later one returns here and
        // leaves both unset.
        if (_created)
        {
            return;
        }
        _created = true;
        _instance = this;
        // Both serialize and deSerialize work through this reference, so it must be set before
        // load or save is called.
        model = GameModel.Instance;
        DontDestroyOnLoad(_instance);
    }

    public bool load()
    {
        // Returns false when there is no save file, and GameModel is left exactly as it was.
        return deSerialize();
    }

    public void save()
    {
        serialize();
    }

    void serialize()
    {
        // The serializer is built for Model, so the file's root element has to be Model for
        // reading to succeed.
        XmlSerializer serializer = new XmlSerializer(typeof(Model));

        // Every saved field is copied by hand, so a field added to both GameModel and Model is not
        // saved unless it is also added here and in deSerialize.
        Model newModel = new Model();
        newModel.isStarted = model.isStarted;
        newModel.hints = model.hints;
        newModel.lang = model.lang;
        newModel.dateMoney = model.dateMoney;
        newModel.dateContinue = model.dateContinue;
        newModel.dateAdShowed = model.dateAdShowed;
        newModel.chapter = model.chapter;
        newModel.mission = model.mission;
        newModel.money = model.money;
        newModel.keys = model.keys;
        newModel.sensitivity = model.sensitivity;
        newModel.volSound = model.volSound;
        newModel.volMusic = model.volMusic;
        newModel.soundOn = model.soundOn;
        newModel.chapters = model.chapters;

        newModel.equipments = GameModel.Instance.equipments;

        newModel.chaptersProgresses = model.chaptersProgresses;
        newModel.chaptersScores = model.chaptersScores;

        // FileMode.Create replaces an existing save file, so each save writes the whole file over
        // again.
        using (FileStream stream = new FileStream(PATH, FileMode.Create, FileAccess.Write))
            serializer.Serialize(stream, newModel);
    }

    bool deSerialize()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(Model));

        bool exists = File.Exists(PATH);
        // Logs the full save path and whether the file was found, which helps locate the file on a
        // device.
        Debug.Log(PATH + " is exists: " + exists);

        if (!exists)
        {
            return false;
        }

        Model newModel;
        // Malformed XML makes Deserialize throw InvalidOperationException, and nothing in this
        // method catches it.
        using (FileStream stream = new FileStream(PATH, FileMode.Open, FileAccess.Read))
            newModel = serializer.Deserialize(stream) as Model;

        model.isStarted = newModel.isStarted;
        model.hints = newModel.hints;
        model.lang = newModel.lang;
        model.dateMoney = newModel.dateMoney;
        model.dateContinue = newModel.dateContinue;
        model.dateAdShowed = newModel.dateAdShowed;
        model.chapter = newModel.chapter;
        model.mission = newModel.mission;
        model.money = newModel.money;
        model.keys = newModel.keys;
        model.sensitivity = newModel.sensitivity;
        model.volSound = newModel.volSound;
        model.volMusic = newModel.volMusic;
        model.soundOn = newModel.soundOn;
        model.chapters = newModel.chapters;

        // The loaded equipment array replaces GameModel's array as a whole, so no items are
        // merged.
        model.equipments = newModel.equipments;

        model.chaptersProgresses = newModel.chaptersProgresses;
        model.chaptersScores = newModel.chaptersScores;

        // Reaching this line means every field in the file has overwritten the one in GameModel.
        return true;
    }


}

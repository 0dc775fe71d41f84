/*
 * Holds the persistent game state in one surviving instance. Awake keeps the first GameModel,
 * destroys any later copies and sets how many of each equipment may be held. init must run before
 * load or save, because both use the DataLoader it fetches. load falls back to reset when loading
 * fails, and reset writes the defaults and saves them. damage, life and moneyProbability are
 * worked out again on every read from equipments, so that array must be filled first.
 */
using UnityEngine;

public class GameModel : MonoBehaviour 
{
    public string lang;
    public long dateMoney;//время начислений
    public long dateContinue;//время игры - для азрядной игры
    public long dateAdShowed;//время показа рекламы
    public bool gameBought;//покупка игру
    public bool isStarted;//игра в процессе
    /// <summary>
    /// Eight entries, one per chapter slot.
    /// </summary>
    public int[] chaptersMaxMissions = new int [] {24, 24, 18, 22, 15, 17, 24, 16};//максимальное количество миссий в главах

    public int[] hints;//вещи для того чтобы посчитать количество подсказок

    public int chapter;//глава
    public int mission;//миссия
    public int money;//денги
    public int keys;//ключи
    public float sensitivity;//чувствительность клавиатуры
    public float volSound;//звук
    public float volMusic;//музыка
    public bool soundOn;//звук вкл
    /// <summary>
    /// Starts at 5 and adds 1 each for Glove and Complect3, so both set gives 7.
    /// </summary>
    public float damage {//урон
        get 
        {
            float damage = 5f;

            if (equipments[Equipments.Glove].setted) 
            {
                damage += 1f;
            }

            if (equipments[Equipments.Complect3].setted)
            {
                damage += 1f;
            }

            return damage;
        }
    }

    public int life//здоровье
    {
        get 
        { 
            int life = 100;

            // Complect1 wins the else-if chain (220). Any other complect gives 200. Only with no
            // complect set do the single items count, for example HairBand1 plus Jacket gives 127.
            // All twelve single items together give 291.
            if (equipments[Equipments.Complect1].setted)
            {
                life += 120;
            }
            else if (equipments[Equipments.Complect2].setted ||
                     equipments[Equipments.Complect3].setted ||
                     equipments[Equipments.Complect4].setted)
            {
                life += 100;
            }
            else
            {
                if (equipments[Equipments.HairBand1].setted)
                {
                    life += 10;
                }

                if (equipments[Equipments.HairBand2].setted)
                {
                    life += 10;
                }

                if (equipments[Equipments.HairBand3].setted)
                {
                    life += 10;
                }

                if (equipments[Equipments.Vest1].setted)
                {
                    life += 14;
                }

                if (equipments[Equipments.Jacket].setted)
                {
                    life += 17;
                }

                if (equipments[Equipments.Jacket2].setted)
                {
                    life += 22;
                }

                if (equipments[Equipments.Skirt1].setted)
                {
                    life += 20;
                }

                if (equipments[Equipments.Skirt2].setted)
                {
                    life += 20;
                }

                if (equipments[Equipments.Korset].setted)
                {
                    life += 20;
                }

                if (equipments[Equipments.Fartuk].setted)
                {
                    life += 15;
                }

                if (equipments[Equipments.Stockings1].setted)
                {
                    life += 15;
                }

                if (equipments[Equipments.Stockings2].setted)
                {
                    life += 18;
                }
            }

            return life; 
        }
    }

    /// <summary>
    /// For example, five clovers (the cap set in Awake) plus Shawl and Complect2 give 0.05 + 0.40 +
    /// 0.2 = 0.65.
    /// </summary>
    public float moneyProbability//вероятность денег
    {
        get { 
            float probability = 0.05f;

            probability += equipments[Equipments.Clover].count * 0.08f;

            if(equipments[Equipments.Shawl].setted)
            {
                probability += 0.1f;
            }

            if(equipments[Equipments.Complect2].setted)
            {
                probability += 0.1f;
            }

            return probability; 
        }
    }
    public int[] chaptersProgresses;//прогрессы глав
    public int[] chaptersScores;//результаты каждой главой
    public Equipment[] equipments;//экипировки за деньги
    public int chapters;//сколько глав 
    public int[] equipmentsMaxCounts;//максимальное количество каждой вещи

    private DataLoader dataLoader;
    /// <summary>
    /// Set by the first Awake and never cleared here, so any GameModel created later destroys
    /// itself.
    /// </summary>
    public static bool created = false;

    private static GameModel _instance;
    public static GameModel Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (created)
        {
            Destroy(gameObject);
            return;
        }

        created = true;
        _instance = this;
        // Keeps the instance's GameObject alive across scene loads.
        DontDestroyOnLoad(_instance);

        //количество вещей
        equipmentsMaxCounts = new int[Equipments.MAX_COUNT];

        for (int i = 0; i < Equipments.MAX_COUNT; i++)
        {
            // Every item may be held once unless raised below.
            equipmentsMaxCounts[i] = 1;
        }

        equipmentsMaxCounts[Equipments.BulletBombSmall] = 99;
        equipmentsMaxCounts[Equipments.BulletMagnet] = 99;
        equipmentsMaxCounts[Equipments.BulletPalitra] = 99;
        equipmentsMaxCounts[Equipments.LifeFull] = 99;
        equipmentsMaxCounts[Equipments.EnergyFull] = 99;
        equipmentsMaxCounts[Equipments.Clover] = 5;
        equipmentsMaxCounts[Equipments.IceCream] = 99;
        equipmentsMaxCounts[Equipments.Chocolate] = 99;
        equipmentsMaxCounts[Equipments.Desert] = 99;
        equipmentsMaxCounts[Equipments.Angie] = 10;
        equipmentsMaxCounts[Equipments.Martin] = 9;
        equipmentsMaxCounts[Equipments.Anita] = 9;
        equipmentsMaxCounts[Equipments.Wind] = 7;
        equipmentsMaxCounts[Equipments.DynamiteRain] = 7;
        equipmentsMaxCounts[Equipments.Hail] = 7;
        equipmentsMaxCounts[Equipments.Ice] = 7;
    }

    public void init()
    {
        // Works on the singleton whichever GameModel it is called on.
        _instance.dataLoader = DataLoader.Instance;
        _instance.lang = Lang.RU;
    }

    public void load()
    {
        // A failed load starts over from the defaults and saves them.
        if (!_instance.dataLoader.load())
        {
            _instance.reset();
        } 
    }

    public void reset()
    {
        // Scores are cleared only when no game is in progress. isStarted is then cleared either
        // way.
        if (!_instance.isStarted) 
        {
            _instance.chaptersScores = new int[9];
        }

        _instance.isStarted = false;

        _instance.chapters = 1;
        _instance.chapter = 1;
        _instance.mission = 1;
        _instance.money = 5000;
        _instance.keys = 2;
        _instance.sensitivity = 1;
        _instance.volMusic = _instance.volSound = 1;
        _instance.hints = new int[5];
        // Only the first chapter starts with progress.
        _instance.chaptersProgresses = new [] { 1, 0, 0, 0, 0, 0, 0, 0};

        //создание всех вещей вообще
        _instance.equipments = new Equipment[Equipments.MAX_COUNT];

        for (int i = 0; i < Equipments.MAX_COUNT; i++)
        {
            // Every slot gets an Equipment with count 0 before the few starting items are replaced
            // with counts of 3 or 1.
            _instance.equipments[i] = Equipment.create(i, 0);
        }

        _instance.equipments[Equipments.BulletBombSmall] = Equipment.create(Equipments.BulletBombSmall, 3);
        _instance.equipments[Equipments.BulletMagnet] = Equipment.create(Equipments.BulletMagnet, 3);
        _instance.equipments[Equipments.BulletPalitra] = Equipment.create(Equipments.BulletPalitra, 3);

        _instance.equipments[Equipments.LifeFull] = Equipment.create(Equipments.LifeFull, 1);
        _instance.equipments[Equipments.EnergyFull] = Equipment.create(Equipments.EnergyFull, 1);

        //задание id вещей которые стоят взаимосвязью
        _instance.equipments[Equipments.Complect1].relatedIds = new [] { Equipments.HairBand3, Equipments.Jacket2, Equipments.Skirt2, Equipments.Stockings1 };
        // Each complect lists the ids of the items linked to it; Stockings1 is linked to
        // Complect1, Complect3 and Complect4.
        _instance.equipments[Equipments.Complect2].relatedIds = new [] { Equipments.HairBand1, Equipments.Vest1, Equipments.Stockings2 };
        _instance.equipments[Equipments.Complect3].relatedIds = new [] { Equipments.Jacket, Equipments.Skirt1, Equipments.Shoes, Equipments.Stockings1 };
        _instance.equipments[Equipments.Complect4].relatedIds = new [] { Equipments.HairBand2, Equipments.Shawl, Equipments.Glove, Equipments.Korset, Equipments.Stockings1 };

        PlayerClotches.Set(ControlPanelBtns.ID_TAKE_ALL);

        // Saves the new defaults at once through DataLoader.
        _instance.save();
    }

    public void save()
    {
        // Needs init first, since dataLoader is set only there.
        _instance.dataLoader.save();
    }
}

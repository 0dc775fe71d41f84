/*
 * Runs the in-app store screen as a single instance that survives scene loads. It opens and closes
 * the store panel on DelegateManager events and maps button item numbers to product ids for
 * IapPurchase. When IapPurchase reports a purchase, it credits money or keys to GameModel and
 * saves. Store prices are written into the labels once, the first time the panel opens after IAP
 * is ready.
 */
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

public class IapStore : MainClass
{
    [SerializeField]
    private GameObject _store;
    private IapPurchase _iapPurchase;
    private AudioSource _audioSource;

    /// <summary>
    /// Static flags shared by all instances: created keeps only the first store alive, and
    /// pricesInited stops the price labels from being filled again.
    /// </summary>
    private static bool created = false, pricesInited = false;

    private void Awake()
    {
        base.Awake();

        // A later instance destroys itself before subscribing, so the events reach a single store.
        if (created)
        {
            Destroy(gameObject);
            return;
        }

        created = true;

        DelegateManager.showIapStoreEvent += show;
        DelegateManager.loadMainMenuEvent += hide;

        // Keeps this component's GameObject alive across scene loads.
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        model = GameModel.Instance;
        _iapPurchase = GetComponent<IapPurchase>();
        // Subscribes before initializing, so a purchase processed afterwards has a receiver.
        _iapPurchase.boughtEvent += bought;
        _iapPurchase.InitializePurchasing();

        _audioSource = GetComponent<AudioSource>();
    }

    public void show(int page)
    {
        SoundPlayer.play(_audioSource);
        // The panel is activated before initPrices because GameObject.Find returns only active
        // objects.
        _store.SetActive(true);

        initPrices();
    }

    public void hide()
    {
        _store.SetActive(false);
    }

    public void buy(int item)
    {
        SoundPlayer.play(_audioSource);

        // An item outside 0 to 9 matches no case, and the empty id is passed on unchanged.
        string productId = string.Empty;

        switch (item)
        {
            case IapItems.ITEM_MONEY_500_ID: productId = IapItems.ITEM_MONEY_500; break;
            case IapItems.ITEM_MONEY_1500_ID: productId = IapItems.ITEM_MONEY_1500; break;
            case IapItems.ITEM_MONEY_3000_ID: productId = IapItems.ITEM_MONEY_3000; break;
            case IapItems.ITEM_MONEY_10000_ID: productId = IapItems.ITEM_MONEY_10000; break;
            case IapItems.ITEM_MONEY_50000_ID: productId = IapItems.ITEM_MONEY_50000; break;
            case IapItems.ITEM_KEY_1_ID: productId = IapItems.ITEM_KEY_1; break;
            case IapItems.ITEM_KEY_5_ID: productId = IapItems.ITEM_KEY_5; break;
            case IapItems.ITEM_KEY_10_ID: productId = IapItems.ITEM_KEY_10; break;
            case IapItems.ITEM_KEY_20_ID: productId = IapItems.ITEM_KEY_20; break;
            case IapItems.ITEM_KEY_50_ID: productId = IapItems.ITEM_KEY_50; break;
        }

        _iapPurchase.buy(productId);
    }

    private void bought(string item)
    {
        switch (item)
        {
            // Example: a completed "iap_item_money_1500" purchase adds 1500 to model.money. An id
            // that is not listed changes nothing but still triggers the events and the save below.
            case IapItems.ITEM_MONEY_500: model.money += 500; break;
            case IapItems.ITEM_MONEY_1500: model.money += 1500; break;
            case IapItems.ITEM_MONEY_3000: model.money += 3000; break;
            case IapItems.ITEM_MONEY_10000: model.money += 10000; break;
            case IapItems.ITEM_MONEY_50000: model.money += 50000; break;
            case IapItems.ITEM_KEY_1: model.keys++; break;
            case IapItems.ITEM_KEY_5: model.keys += 5; break;
            case IapItems.ITEM_KEY_10: model.keys += 10; break;
            case IapItems.ITEM_KEY_20: model.keys += 20; break;
            case IapItems.ITEM_KEY_50: model.keys += 50; break;
        }

        DelegateManager.dispatchBoughtIapStoreEvent();
        DelegateManager.dispatchUpdateStatePanelEvent();
        model.save();
    }

    private void initPrices()
    {
        // If IAP is not initialized yet, the flag stays false and the next show tries again.
        if (pricesInited || !_iapPurchase.isInitialized())
        {
            return;
        }

        string[] items = new string[] { 
            IapItems.ITEM_MONEY_500,
            IapItems.ITEM_MONEY_1500,
            IapItems.ITEM_MONEY_3000,
            IapItems.ITEM_MONEY_10000,
            IapItems.ITEM_MONEY_50000,
            IapItems.ITEM_KEY_1,
            IapItems.ITEM_KEY_5,
            IapItems.ITEM_KEY_10,
            IapItems.ITEM_KEY_20,
            IapItems.ITEM_KEY_50
        };

        foreach (string item in items)
        {
            // Each label is found by the product id plus "_price", and a missing label is skipped.
            GameObject itemPriceGO = GameObject.Find(item + "_price");

            if (itemPriceGO != null)
            {
                itemPriceGO.GetComponent<Text>().text = _iapPurchase.getPrice(item);
            }
        }

        pricesInited = true;
    }
}

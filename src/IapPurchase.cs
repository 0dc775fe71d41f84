/*
 * Wraps Unity IAP. It registers the ten consumable products, keeps the store controller in static
 * fields so every instance shares one initialized store, starts purchases, and raises boughtEvent
 * when the store reports the product that was requested last. buy records the requested id in
 * _productID before calling InitiatePurchase, and ProcessPurchase compares against that id. Until
 * OnInitialized has stored the controller and extensions, every query returns early or returns a
 * fixed fallback.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IapPurchase : MonoBehaviour, IStoreListener
{
    private static IStoreController _storeController;                          // The Unity Purchasing system.
    private static IExtensionProvider _storeExtensionProvider;                 // The store-specific Purchasing subsystems.

    private static string _productID;
    /// <summary>
    /// Static, so only the first instance's Awake starts initialization and later instances skip
    /// it.
    /// </summary>
    private static bool _created = false;

    public delegate void buyDelegate(string item);
    public event buyDelegate boughtEvent;

    private void Awake()
    {
        if (_created)
        {
            return;
        }

        _created = true;

        if (_storeController == null)
            InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // Becomes true only after OnInitialized has stored both the controller and the extension
        // provider.
        if (isInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(IapItems.ITEM_MONEY_500, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_MONEY_1500, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_MONEY_3000, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_MONEY_10000, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_MONEY_50000, ProductType.Consumable);

        builder.AddProduct(IapItems.ITEM_KEY_1, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_KEY_5, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_KEY_10, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_KEY_20, ProductType.Consumable);
        builder.AddProduct(IapItems.ITEM_KEY_50, ProductType.Consumable);

        // Initialization is asynchronous. The result arrives later in OnInitialized or
        // OnInitializeFailed, which receive this instance as the listener.
        UnityPurchasing.Initialize(this, builder);
    }

    public bool isInitialized()
    {
        return _storeController != null && _storeExtensionProvider != null;
    }

    public void buy(string productId)
    {

        if (isInitialized())
        {
            Product product = _storeController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Remembered so that ProcessPurchase raises boughtEvent only for this product; a
                // newer buy call overwrites it.
                _productID = productId;
                _storeController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void restorePurchases()
    {
        if (!isInitialized())
        {
            Debug.Log("RestorePurchases FAIL. IAP Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = _storeExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback only logs the result it receives.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("Iap Initialized.");

        _storeController = controller;
        _storeExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Compares ordinally against the last requested id, and a different product raises no
        // event. Complete is returned in both cases.
        if (string.Equals(args.purchasedProduct.definition.id, _productID, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // boughtEvent needs a subscriber at this point, because invoking an event with none
            // throws; IapStore.Start adds one.
            boughtEvent(args.purchasedProduct.definition.id);
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public Product[] getProducts()
    {
        if (!isInitialized())
        {
            // Returns null until initialization finishes, so callers must check the result.
            return null;
        }

        return _storeController.products.all;
    }

    public string getPrice(string id)
    {
        if (!isInitialized())
        {
            // These fallback strings go straight into the price labels: one before initialization,
            // the other when the id is not a registered product.
            return "not inited";
        }

        Product product = _storeController.products.WithID(id);

        if (product == null)
        {
            return "error id";
        }

        return product.metadata.localizedPriceString;
    }
}

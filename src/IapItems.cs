/// <summary>
/// Defines the ten in-app products as pairs of constants. The integer ids 0 to 9 are what
/// IapStore.buy maps to product id strings. The strings are what IapPurchase registers as
/// consumables and what IapStore.bought matches to grant money or keys. A new product needs both
/// constants plus matching entries in those switches and lists.
/// </summary>
public class IapItems
{
    public const int ITEM_MONEY_500_ID = 0;
    public const int ITEM_MONEY_1500_ID = 1;
    public const int ITEM_MONEY_3000_ID = 2;
    public const int ITEM_MONEY_10000_ID = 3;
    public const int ITEM_MONEY_50000_ID = 4;
    public const int ITEM_KEY_1_ID = 5;
    public const int ITEM_KEY_5_ID = 6;
    public const int ITEM_KEY_10_ID = 7;
    public const int ITEM_KEY_20_ID = 8;
    public const int ITEM_KEY_50_ID = 9;

    public const string ITEM_MONEY_500 = "iap_item_money_500";
    public const string ITEM_MONEY_1500 = "iap_item_money_1500";
    public const string ITEM_MONEY_3000 = "iap_item_money_3000";
    public const string ITEM_MONEY_10000 = "iap_item_money_10000";
    public const string ITEM_MONEY_50000 = "iap_item_money_50000";
    public const string ITEM_KEY_1 = "iap_item_key_1";
    public const string ITEM_KEY_5 = "iap_item_key_5";
    public const string ITEM_KEY_10 = "iap_item_key_10";
    public const string ITEM_KEY_20 = "iap_item_key_20";
    public const string ITEM_KEY_50 = "iap_item_key_50";
}

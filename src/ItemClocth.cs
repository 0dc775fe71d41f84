/*
 * Shop cell for a piece of clothing: it finds its price text and three buttons, swaps between the
 * buy button and the set or unset button as count and worn state change, and reports set and unset
 * clicks by id through DelegateManager, where Shop listens.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

/**
 * 
 * Альтернативная единица магазина, для отображения в магазине одежды.
 * 
 **/

public class ItemClocth : Element {
    private Button _buttonBuy;
    private Button _buttonSet;
    private Button _buttonUnset;

    private void Awake() {
        Text[] texts = this.gameObject.GetComponentsInChildren<Text>();
        foreach (Text text in texts) {
            if (text.name == "price_text")
                this._priceText = text;
        }

        // Buttons are taken by their order among the children: first set, second unset, third buy,
        // so the prefab needs at least three in that order.
        this._buttonSet = GetComponentsInChildren<Button>()[0];
        this._buttonUnset = GetComponentsInChildren<Button>()[1];
        this._buttonBuy = GetComponentsInChildren<Button>()[2];
        
        this._buttonSet.GetComponent<Button>().onClick.AddListener(this.onSetClick);
        this._buttonUnset.GetComponent<Button>().onClick.AddListener(this.onUnsetClick);
        this._buttonBuy.GetComponent<Button>().onClick.AddListener(this.onBuyClick);
    }

    public void localize() {
        this._buttonSet.GetComponentInChildren<Text>().text = ControlPanelKeys.SET_CAPTION;
        this._buttonUnset.GetComponentInChildren<Text>().text = ControlPanelKeys.UNSET_CAPTION;
        this._buttonBuy.GetComponentInChildren<Text>().text = ControlPanelKeys.BUY_CAPTION;
    }

    /// <summary>
    /// Here the listener only flips the flag; the button clicks are wired once in Awake.
    /// </summary>
    public override void createClickListener() {
        if (!this._listenerAdded) {
            this._listenerAdded = true;
        }
    }

    public override void removeClickListener() {
        if (!this._listenerAdded)
            return;
        this._listenerAdded = false;
    }

    public override void setCount(int count) {
        this.count = count;

        // Count 0 means not owned, and only the buy button shows; any other count hides buy and
        // leaves set and unset to setSetted.
        if (count == 0) {
            this.createClickListener();
            
            this._buttonBuy.gameObject.SetActive(true);
            this._buttonSet.gameObject.SetActive(false);
            this._buttonUnset.gameObject.SetActive(false);
        } else {
            this.removeClickListener();
            this._buttonBuy.gameObject.SetActive(false);
        }
    }

    public override void setSetted(bool setted) {
        // Calls are ignored until bought is true, so an unowned item keeps both set and unset
        // hidden.
        if (!this.bought) return;
        this.setted = setted;
        this._buttonSet.gameObject.SetActive(!setted);
        this._buttonUnset.gameObject.SetActive(setted);
    }

    /// <summary>
    /// Buying sets the count to 1 rather than adding to it.
    /// </summary>
    public override void buy() {
        this.setCount(1);
    }

    private void onSetClick() {
        DelegateManager.dispatchSetEvent(this.id);
    }

    private void onUnsetClick() {
        DelegateManager.dispatchUnsetEvent(this.id);
    }
}

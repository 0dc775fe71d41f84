/*
 * Drives a shop item button that shows its owned count and price in child Text labels and turns
 * clicks into buy requests. Awake finds the labels by name, caches the Button and attaches the
 * click listener. setCount clamps the count to the limit from setMaxCount and detaches the
 * listener once that limit is reached, so setMaxCount must be called first. The _listenerAdded
 * flag keeps AddListener and RemoveListener paired, so the handler is never registered twice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Element : MonoBehaviour
{
    public Element[] relatedElements;   // set in inspector

    public int id;
    public int price;
    public int count;
    public bool setted;

    protected Text _countText, _priceText;
    protected int _maxCount;

    protected bool _listenerAdded;
    protected Button _button;

    public bool bought
    {
        get
        {
            return count > 0;
        }
    }

    private void Awake()
    {
        // Labels are matched by exact GameObject name. A child with any other name is ignored, and
        // a label that is not found leaves its field null.
        Text[] texts = gameObject.GetComponentsInChildren<Text>();

        foreach (Text text in texts)
        {
            if (text.name == "count_text")
            {
                _countText = text;
            }
            else if (text.name == "price_text")
            {
                _priceText = text;
            }
        }

        _listenerAdded = false;
        _button = GetComponent<Button>();

        createClickListener();
    }

    private void OnDestroy()
    {
        removeClickListener();
    }

    public virtual void createClickListener()
    {
        if (_listenerAdded || _button == null)
        {
            return;
        }

        _listenerAdded = true;
        _button.onClick.AddListener(onBuyClick);
    }

    public virtual void removeClickListener()
    {
        if (!_listenerAdded || _button == null)
        {
            return;
        }

        _listenerAdded = false;
        _button.onClick.RemoveListener(onBuyClick);
    }

    public void setPrice(int value)
    {
        price = value;
        _priceText.text = value.ToString();
    }

    public virtual void setCount(int value)
    {
        count = value;

        // Example: with _maxCount 3, setCount(5) stores 3, removes the listener and shows the
        // caption followed by 3, while setCount(2) keeps 2 and adds the listener back. _maxCount
        // is 0 until setMaxCount runs, so every value clamps to 0 before then.
        if (count >= _maxCount)
        {
            removeClickListener();
            count = _maxCount;
        }
        else
        {
            createClickListener();
        }

        _countText.text = ControlPanelKeys.COUNT_CAPTION + count;
    }

    public virtual void setSetted(bool setted)
    {
        // Only an owned item, one with a count above zero, can change its setted flag; for any
        // other item the call does nothing.
        if (!bought)
        {
            return;
        }

        this.setted = setted;
    }

    public virtual void setMaxCount(int value)
    {
        _maxCount = value;
    }

    public virtual void buy()
    {
        // The += already stores count plus one, and setCount then applies that value with the
        // clamp and the label update.
        setCount(count += 1);
    }

    protected void onBuyClick()
    {
        DelegateManager.dispatchBuyEvent(this);
    }
}

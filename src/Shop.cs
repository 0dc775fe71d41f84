/*
 * Shop screen that prices each Element from Dictionary.shopPrices and the model's equipment, buys
 * with the model's money, and puts items on or off the player through PlayerClotches. The main
 * menu load event runs start, which resets every cell and page and then calls init; later enables
 * call init again to resync cells with the model. Set and unset cascade through each item's
 * related elements, and the model is saved after each purchase attempt and whenever the shop is
 * disabled.
 */
using System.Collections.Generic;
using Stores;
using UnityEngine;

/**
 * 
 * Класс магазина
 * 
 **/

public class Shop : MainClass {
    [SerializeField]
    private AudioClip _bought;
    [SerializeField]
    private AudioClip _notEnough;

    private AudioSource _audioSource;

    public GameObject player;

    public GameObject[] pages; //страницы

    private Equipment[] equipments;
    private Element[] elements;
    private ItemClocth[] clotches;

    private bool _started;

    private void Awake() {
        base.Awake();

        this._started = false;
        
        this._audioSource = GetComponent<AudioSource>();
        // ItemClocth derives from Element, so clothing cells are in both arrays and are reset
        // twice in start.
        this.elements = this.GetComponentsInChildren<Element>();
        this.clotches = this.GetComponentsInChildren<ItemClocth>();
        PlayerClotches.setHelena(this.player);
        DelegateManager.buyEvent += this.buyElement;
        DelegateManager.setEvent += this.setElem;
        DelegateManager.unsetEvent += this.unsetElem;
        DelegateManager.loadMainMenuEvent += this.start;
    }

    private void Start() {
        this.model = GameModel.Instance;
    }

    /// <summary>
    /// The handlers are removed so the static events do not call into a destroyed shop.
    /// </summary>
    private void OnDestroy() {
        DelegateManager.buyEvent -= this.buyElement;
        DelegateManager.setEvent -= this.setElem;
        DelegateManager.unsetEvent -= this.unsetElem;
        DelegateManager.loadMainMenuEvent -= this.start;
    }


    private void OnEnable() {   
        
        // init waits until start has reset the cells once.
        if(this._started)
            this.init();
    }

    private void OnDisable() {
        this.model.save();
    }

    private void start(){
        //выключаем купленные предметы
        foreach (Element element in this.elements) {
            element.setCount(0);
        }

        
        foreach (ItemClocth element in this.clotches) {
            element.setCount(0);
            element.setSetted(false);
            element.localize();
        }

        //Выключаем страницы
        foreach (GameObject page in this.pages) {
            page.SetActive(false);
        }

        //Включаем первую
        this.pages[0].SetActive(true);

        this._started = true;
        this.init();
    }

    private void init() {
        this.equipments = this.model.equipments;
        Dictionary<int, int> prices = Dictionary.shopPrices;
        int[] maxCounts = model.equipmentsMaxCounts;

        foreach (Equipment equipment in this.equipments) {
            // prices must hold every equipment id, or the lookup throws KeyNotFoundException.
            equipment.price = prices[equipment.id];
            foreach (Element element in this.elements) {
                if (element.id != equipment.id) continue;
                
                element.setPrice(equipment.price);
                element.setMaxCount(maxCounts[element.id]);
                element.setCount(equipment.count);
                // When the model entry for this id already has the same setted value, setElement
                // and unsetElement return before touching the model or related items, so this only
                // restores the cell and the worn piece.
                this.setSetted(element, equipment.setted);
                

                // break ends the search because one cell serves each id; items without relatedIds
                // keep their previous relatedElements.
                if(equipment.relatedIds == null) break;
                Element[] relatedElements = new Element[equipment.relatedIds.Length];
                int index = 0;

                foreach (int relatedId in equipment.relatedIds)
                {
                    // getElementById returns null when no cell has that id.
                    relatedElements[index++] = this.getElementById(relatedId);
                }
                
                element.relatedElements = relatedElements;
                break;                
            }
        }
    }

    private Element getElementById(int id) {
        foreach (Element element in this.elements) {
            if(element.id != id) continue;
            return element;
        }
        return null;
    }

    private void buyElement(Element element) {
        // With 100 money and a price of 30 the item is bought, money drops to 70 and the item is
        // put on at once.
        if(this.model.money >= element.price) {
            SoundPlayer.playOnce(this._audioSource, this._bought);
            element.buy();
            this.model.money -= element.price;
            // model.equipments is indexed by element id, so count and bought go into that entry.
            this.model.equipments[element.id].count = element.count;
            this.model.equipments[element.id].bought = element.bought;
            this.setElement(element);

            DelegateManager.dispatchUpdateStatePanelEvent();

        } else {
            
            SoundPlayer.playOnce(this._audioSource, this._notEnough);

            // A failed purchase plays the not-enough sound and opens the in-app store, passing 0.
            DelegateManager.dispatchShowIapStoreEvent(0);
        }
        
        this.model.save();
    }

    private void setElem(int id) {
        SoundPlayer.play(this._audioSource);
        this.setElement(this.getElementById(id));
        
    }
    private void unsetElem(int id) {
        SoundPlayer.play(this._audioSource);
        this.unsetElement(this.getElementById(id));
    }

    private void setSetted(Element element, bool setted) {
        if(setted)
            this.setElement(element);
        else
            this.unsetElement(element);
    }
    private void setElement(Element element) {
        int id = element.id;

        // An outfit sets its pieces before buying them; a piece it could not pay for stays off.
        if (!element.bought) return;

        if (!element.setted) {
            // Set runs only when the cell is not already worn, so a repeated set does not apply
            // the piece twice.
            PlayerClotches.Set(id);
        }

        element.setSetted(true);

        // The model flag is raised before related items are visited, so two items that list each
        // other stop after one pass instead of recursing forever.
        if(this.model.equipments[id].setted) return;
        this.model.equipments[id].setted = true;


        if (element.relatedElements == null) return;
        foreach (Element relatedElement in element.relatedElements) {
            if (relatedElement.bought) {
                this.setElement(relatedElement);
            }
            else {
                // An unbought related item goes through buyElement, which on success calls
                // setElement for it.
                this.buyElement(relatedElement);
            }
        }
    }
    private void unsetElement(Element element) {
        int id = element.id;

        if (element.setted) {
            PlayerClotches.UnSet(id);
        }

        element.setSetted(false);
        
        // Unset has no bought check; like setElement, it clears the model flag before recursing so
        // mutual relations end.
        if(!this.model.equipments[id].setted) return;
        this.model.equipments[id].setted = false;
        
        if (element.relatedElements == null) return;
        foreach (Element relatedElement in element.relatedElements)
        {
            this.unsetElement(relatedElement);
        }
    }


    //прячем страницу
    public void hidePage(int page) {
        // hidePage takes a 1-based page number, while showPage takes a 0-based index.
        this.pages[page - 1].SetActive(false);
    }

    //показываем страницу
    public void showPage(int page) {
        SoundPlayer.play(this._audioSource);

        //скрывыем все страницы перед тем как включить нужную
        foreach (GameObject pagePage in this.pages) {
            pagePage.SetActive(false);
        }

        this.pages[page].SetActive(true);
    }
}

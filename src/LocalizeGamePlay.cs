/*
 * Fills UI texts by object name, like Localize, but copies no static captions and dispatches no
 * events. localizeMenu covers the menu, shop and chapter tables. localizeGamePlay runs three
 * passes over the same gamePlay table. A missing object or Text component is skipped, and
 * GameObject.Find only sees active objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizeGamePlay
{
    public LocalizeGamePlay() {}
    
    
    public static void localizeIap()
    {
        // Fills only the texts named in the iap table.
        _localizeIap();
    }

    public static void localizeMenu()
    {
        localizeMenus();
        localizeShop();
        localizeSelectChapter();
    }
    
    public static void localizeGamePlay()
    {
        // The three passes read the same table, so running them in any order gives the same
        // result.
        localizeWinPanel();
        localizeLosePanel();
        _localizeGamePlay();

    }

    private static void localizeMenus() 
    {
        // Only text objects are updated from mainMenu; no start or continue captions are stored.
        Dictionary<string, string> localize = Dictionary.mainMenu;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }

    private static void localizeShop() 
    {
        Dictionary<string, string> localize = Dictionary.shop;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }

        Dictionary<string, ShopItemDescription> itemsLocalize = Dictionary.shopItems;
        foreach (var kvp in itemsLocalize)
        {
            ShopItemDescription descriotion = kvp.Value;
            // Item objects are named after the key plus "_caption_text" or "_description_text".
            string name = kvp.Key + "_caption_text";
            string description = kvp.Key + "_description_text";
            
            GameObject targetName = GameObject.Find(name);
            if (targetName != null)
            {
                Text text = targetName.GetComponent<Text>();
                if (text != null)
                {
                    text.text = descriotion.caption;
                }
            }
            GameObject targetDescription = GameObject.Find(description);
            if (targetDescription != null)
            {
                Text text = targetDescription.GetComponent<Text>();
                if (text != null)
                {
                    text.text = descriotion.description;
                }
            }
        }
    }
    
    private static void _localizeIap() {
        // Fills only the texts named in the iap table.
        Dictionary<string, string> localize = Dictionary.iap;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }

    private static void localizeSelectChapter() {
        // Sets the texts of matching objects only.
        Dictionary<string, string> localize = Dictionary.selectChapter;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }

    private static void localizeWinPanel() {
        // Reads the general gamePlay table, not a table for one panel.
        Dictionary<string, string> localize = Dictionary.gamePlay;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }

    private static void localizeLosePanel() {
        // Reads the general gamePlay table, not a table for one panel.
        Dictionary<string, string> localize = Dictionary.gamePlay;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }
    
    private static void _localizeGamePlay() {
        // Reads the same gamePlay table a third time.
        Dictionary<string, string> localize = Dictionary.gamePlay;
        foreach (var kvp in localize)
        {
            GameObject target = GameObject.Find(kvp.Key);
            if (target != null)
            {
                Text text = target.GetComponent<Text>();
                if (text != null)
                {
                    text.text = kvp.Value;
                }
            }
        }
    }
}

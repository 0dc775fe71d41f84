/*
 * Writes translated text into the UI. Each private pass takes one table from the static Dictionary
 * class, separate from the generic Dictionary<string,string>. For every key, it finds the scene
 * object of that name and, if it has a Text component, sets the text to the value. Some passes
 * then copy captions into static ControlPanelKeys and ResultMessage strings. The public entry
 * points run a screen's passes and only then dispatch its DelegateManager event, so listeners see
 * translated captions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Localize
{
    public Localize(){}

    public static void localizeIap()
    {
        // Fills only the texts named in the iap table.
        _localizeIap();
    }

    public static void localizeMainMenu()
    {
        // All five menu passes run before the event is dispatched.
        localizeMenu();
        localizeShop();
        localizeSelectChapter();
        
        localizeSettings();
        localizeAbout();

        DelegateManager.dispatchLoadMainMenuEvent();
    }
    
    public static void localizeGamePlay()
    {
        localizeGame();

        DelegateManager.dispatchLoadGamePlayEvent();
    }

    private static void _localizeIap() {
        Dictionary<string, string> localize = Dictionary.iap;
        foreach (var kvp in localize)
        {
            // GameObject.Find only returns active objects, so texts on hidden objects stay
            // untranslated. Missing objects and objects without Text are skipped.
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

    private static void localizeMenu()
    {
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

        // The indexer throws KeyNotFoundException if the table lacks the key, so these keys must
        // exist in every language's mainMenu table.
        ControlPanelKeys.BUTTON_START_CAPTION = localize[ControlPanelKeys.BUTTON_START_CAPTION_KEY];
        ControlPanelKeys.BUTTON_CONTINUE_CAPTION = localize[ControlPanelKeys.BUTTON_CONTINUE_CAPTION_KEY];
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

        // The same rule applies here: each caption key must be in the shop table.
        ControlPanelKeys.PRICE_CAPTION = localize[ControlPanelKeys.PRICE_CAPTION_KEY];
        ControlPanelKeys.COUNT_CAPTION = localize[ControlPanelKeys.COUNT_CAPTION_KEY];
        ControlPanelKeys.SET_CAPTION = localize[ControlPanelKeys.SET_CAPTION_KEY];
        ControlPanelKeys.UNSET_CAPTION = localize[ControlPanelKeys.UNSET_CAPTION_KEY];
        ControlPanelKeys.BUY_CAPTION = localize[ControlPanelKeys.BUY_CAPTION_KEY];

        Dictionary<string, ShopItemDescription> itemsLocalize = Dictionary.shopItems;
        foreach (var kvp in itemsLocalize)
        {
            ShopItemDescription itemDescription = kvp.Value;
            // Object names come from the item key: a key "glove" targets "glove_caption_text" and
            // "glove_description_text".
            string name = kvp.Key + "_caption_text";
            string description = kvp.Key + "_description_text";

            GameObject targetName = GameObject.Find(name);
            if (targetName != null)
            {
                Text text = targetName.GetComponent<Text>();
                if (text != null)
                {
                    text.text = itemDescription.caption;
                }
            }
            GameObject targetDescription = GameObject.Find(description);
            if (targetDescription != null)
            {
                Text text = targetDescription.GetComponent<Text>();
                if (text != null)
                {
                    text.text = itemDescription.description;
                }
            }
        }
    }

    private static void localizeSelectChapter() 
    {
        // Sets only matching Text objects; no static captions are copied.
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

    private static void localizeSettings() 
    {
        // Sets only matching Text objects; no static captions are copied.
        Dictionary<string, string> localize = Dictionary.settings;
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

    private static void localizeAbout() 
    {
        // Sets only matching Text objects; no static captions are copied.
        Dictionary<string, string> localize = Dictionary.about;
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

    private static void localizeGame() 
    {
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

        // Result, chapter, mission, task, score and money captions come from the gamePlay table.
        // Each lookup throws if its key is missing.
        ControlPanelKeys.RESULT_CONTINUE_CAPTION = localize[ControlPanelKeys.RESULT_CONTINUE_CAPTION_KEY];
        ControlPanelKeys.RESULT_RESTART_CAPTION = localize[ControlPanelKeys.RESULT_RESTART_CAPTION_KEY];
        ControlPanelKeys.RESULT_EXIT_CAPTION = localize[ControlPanelKeys.RESULT_EXIT_CAPTION_KEY];
        ControlPanelKeys.CHAPTER_CAPTION = localize[ControlPanelKeys.CHAPTER_CAPTION_KEY];
        ControlPanelKeys.MISSION_CAPTION = localize[ControlPanelKeys.MISSION_CAPTION_KEY];
        ControlPanelKeys.TASKS_CAPTION = localize[ControlPanelKeys.TASKS_CAPTION_KEY];
        ControlPanelKeys.SCORE_CAPTION = localize[ControlPanelKeys.SCORE_CAPTION_KEY];
        ControlPanelKeys.MONEY_CAPTION = localize[ControlPanelKeys.MONEY_CAPTION_KEY];

        // The result messages come from the same gamePlay table.
        ResultMessage.MESSAGE_RUN_AWAY = localize[ResultMessage.MESSAGE_RUN_AWAY_KEY];
        ResultMessage.MESSAGE_RUN_AWAY_KARAMILLA = localize[ResultMessage.MESSAGE_RUN_AWAY_KARAMILLA_KEY];
        ResultMessage.MESSAGE_END_GAME = localize[ResultMessage.MESSAGE_END_GAME_KEY];
    }
}

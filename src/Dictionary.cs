/*
 * Holds static lookup tables that any script can reach by class name: texts by key for each menu
 * screen, nested task strings, shop item descriptions and prices, and chapter descriptions. Every
 * table starts empty when the class loads. This class and the generic Dictionary<,> share a name
 * and differ only in type-parameter count, so Dictionary.shop means this class.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dictionary
{
    /// <summary>
    /// The outer int key picks one group and the inner int key picks an array of strings inside
    /// that group.
    /// </summary>
    public static Dictionary<int, Dictionary<int, string[]>> tasks = new Dictionary<int, Dictionary<int, string[]>>();
    public static Dictionary<string, string> mainMenu = new Dictionary<string, string>();
    public static Dictionary<string, string> shop = new Dictionary<string, string>();
    public static Dictionary<string, string> iap = new Dictionary<string, string>();
    public static Dictionary<string, string> selectChapter = new Dictionary<string, string>();
    public static Dictionary<string, string> gamePlay = new Dictionary<string, string>();

    public static Dictionary<string, ShopItemDescription> shopItems = new Dictionary<string, ShopItemDescription>();
    public static Dictionary<int, int> shopPrices = new Dictionary<int, int>();
    /// <summary>
    /// SelectChapter looks these up with its 0-based chapter index plus one, so a table keyed 1 to
    /// N covers chapters 0 to N-1.
    /// </summary>
    public static Dictionary<int, ChapterDescription> chapterDescriptions = new Dictionary<int, ChapterDescription>();

    public static Dictionary<string, string> about = new Dictionary<string, string>();
    public static Dictionary<string, string> settings = new Dictionary<string, string>();
    
}

/*
 * Static helpers that turn int arrays into comma-separated strings and back, format a second count
 * as minutes and seconds, and return filtered copies of arrays without a given value.
 */
using System.Linq;
using UnityEngine;

/**
 * 
 * Класс конвертирования разных типов данных.
 * 
 **/

public class Converter : MonoBehaviour {

	public static string convertArrayToString(int[] value) {
		string result = string.Empty;
		for (int i = 0, length = value.Length; i < length; i++) {
			result += value[i]+",";
		}
		
		// The last comma is cut off, so {1, 2, 3} becomes "1,2,3".
		result = result.Substring(0, result.Length - 1);
		return result;
	}

	public static int[] convertStringToArray(string value) {
		string[] strArray = value.Split(new []{ "," }, System.StringSplitOptions.None);
		int[] intArray = new int[strArray.Length];
		for (int i = 0; i < strArray.Length; i++) {
			var str = strArray[i];
			// Every piece must parse as an int, so "1,2,3" gives {1, 2, 3}.
			intArray[i] = int.Parse(str);
		}
		return intArray;
	}

	//приводит кол-во секунд к минутам
	public static string formatTime(int value) {
		int min = (int)Mathf.Floor(value / 60);
		// 125 seconds gives min 2, sek 5 and "2:05".
		int sek = value - (min * 60);
		return min + ":" + ((sek < 10) ? "0" : "") + sek;
	}

	/**
	 * 
	 * Вспомогательные методы
	 * 
	 **/
	public static int[] removeValueFromArray(int[] array, int value = 0) {
		return array.Where(val => val != value).ToArray();
	}
	
	public static  GameObject[] removeValueFromArray(GameObject[] array, GameObject value = null) {
		// Unity's == treats destroyed objects as null, so the default also drops destroyed ones.
		return array.Where(val => val != value).ToArray();
	}	

	public static Block[] removeValueFromArray(Block[] array, Block value = null) {
		return array.Where(val => val != value).ToArray();
	}	
}

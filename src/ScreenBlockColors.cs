/*
 * Holds two static integer lists, colors and colorsImportant, that stay null until assigned.
 */
using System.Collections.Generic;

public class ScreenBlockColors {		
	public static List<int> colors;
	public static List<int> colorsImportant;		
}

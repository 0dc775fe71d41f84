/*
 * Keeps the chosen chapter and mission in statics, which stay set when scene 1 loads.
 */
using UnityEngine;

public class ApplicationModel
{
    public static bool initialized = false;
    public static int chapter;
    public static int mission;
}

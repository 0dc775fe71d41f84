/*
 * Language code constants; GameModel.init sets lang to RU.
 */
using System;

public class Lang
{
    public const String RU = "ru";  
    public const String EN = "en";    
    public const String DE = "de";   
    public const String CH = "ch";     
    public const String IT = "it";    
    public const String FR = "fr";    
}

/*
 * Empty class with only a public parameterless constructor; it holds no state.
 */
using UnityEngine;

public class Singleton
{
    public Singleton() {}
}

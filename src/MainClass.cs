/*
 * Base for scene behaviours. It stores GameModel.Instance in Awake, which is still null if
 * GameModel has not woken yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainClass : MonoBehaviour
{
    protected GameModel model;

    protected void Awake()
    {      
        model = GameModel.Instance;
    }
}

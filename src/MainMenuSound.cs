/*
 * Holds an AudioSource reference, and all of its methods have empty bodies, so it does nothing at
 * runtime.
 */
using UnityEngine;

public class MainMenuSound : MonoBehaviour
{

    public AudioSource audioSource;

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    private void soundOn()
    {
    }

    private void soundOff()
    {
    }

    private void musicVolume()
    {
    }

}

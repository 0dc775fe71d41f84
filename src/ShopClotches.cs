using UnityEngine;

/**
 * 
 * Класс управления страницами магазина одежды.
 * Управляет только показом и скрытием страниц.
 * 
 * */

public class ShopClotches : MonoBehaviour {
    //страницы
    public GameObject[] pages;

    private AudioSource _audioSource;

    private void Awake()
    {
        this._audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Hides all pages first so that only the page at index num stays visible.
    /// </summary>
    public void showPage(int num) {
        SoundPlayer.play(_audioSource);
        this.hideAll();
        this.pages[num].SetActive(true);
    }

    //прячем страницу
    public void hidePage(int num) {
        // Takes a 0-based index, as showPage does.
        this.pages[num].SetActive(false);
    }

    //прячем все страницы
    public void hideAll() {
        foreach (GameObject page in this.pages) {
            page.SetActive(false);
        }
    }
}

/*
 * Puts up a loading overlay that lives across scenes and loads scenes when asked through
 * DelegateManager. The first instance hides its content, survives scene changes and listens for
 * load requests, and every later copy destroys itself. A request shows the overlay, loads the
 * scene asynchronously, hides the overlay, then announces that the scene has finished loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    [SerializeField]
    private GameObject _content;
    [SerializeField]
    private Transform _loadingText;

    private static bool created = false;

    private void Awake()
    {
        // A copy from a reloaded scene removes itself, so only one overlay ever listens for load
        // requests.
        if (created)
        {
            Destroy(gameObject);
        }
        else
        {
            created = true;
            _content.SetActive(false);
            // Passing the component still keeps its whole GameObject, so _content survives the
            // scene swap.
            DontDestroyOnLoad(this);
            DelegateManager.loadSceneEvent += loadScene;
        }
    }

    private void loadScene(int scene)
    {
        _content.SetActive(true);
        StartCoroutine(LoadScene(scene));
    }


    private IEnumerator LoadScene(int scene)
    {
        // Yielding the AsyncOperation resumes the coroutine only after the new scene has finished
        // loading.
        yield return SceneManager.LoadSceneAsync(scene);
        _content.SetActive(false);
        // The completed event fires after the overlay is hidden, so listeners see the new scene
        // already uncovered.
        DelegateManager.dispatchLoadSceneCompletedEvent(scene);
    }
}

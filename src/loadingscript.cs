/*
 * Loads the scene whose name was saved under leveltoload, showing asynchronous progress on a
 * slider until the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingscript : MonoBehaviour
{
    public string LoadingSceneName;
    public Slider sliderBar;
    bool loadScene = false;
    // Start is called before the first frame update
    void Start()
    {
      LoadingSceneName = PlayerPrefs.GetString("leveltoload");
      loadScene = true;
        sliderBar.gameObject.SetActive(false);
        StartCoroutine(LoadNewScene(LoadingSceneName));
    }
    IEnumerator LoadNewScene(string sceneName)
    {
        sliderBar.gameObject.SetActive(true);
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
        while (!async.isDone)
        {
            // Unity reports progress up to 0.9 while loading, so dividing by 0.9 fills the bar;
            // 0.45 becomes 0.5, and Clamp01 caps the result at 1.
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            sliderBar.value = progress;
            yield return null;
        }
    }
}

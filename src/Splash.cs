/*
 * Shows a splash animation at startup, then loads the "Home" scene asynchronously six seconds
 * later. Start runs one coroutine that places the splash prefab under Canvas1 and chains a timed
 * coroutine into GoToScene, while the music object is kept alive across the scene change.
 */
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

    public GameObject Canvas1;
    public GameObject SplashPanel;
    public GameObject BackGroundMusic;
    public GameObject LoaderCoverPref, LoaderCoverInst;
    public GameObject AndroidSplashPref, AndroidSplashInst;

    int CoStarted = 0;
    AsyncOperation LoadingSceneOperation;

    #region Unity Methods Execution Order

    void Awake () {
        // Awake runs before Start, so the music is marked to survive before any scene load can
        // begin.
        DontDestroyOnLoad(BackGroundMusic);
    }
	
    void Start () {
        
        StartCoroutine(StartSplash());

	}

    void Update () {
	}

    #endregion

    #region Methods

    IEnumerator StartSplash () {
        yield return new WaitForSeconds(0f);
        AndroidSplashInst = Instantiate(AndroidSplashPref);
        // Passing false keeps the prefab's local layout, so its UI placement inside the canvas is
        // preserved.
        AndroidSplashInst.transform.SetParent(Canvas1.transform, false);
        Animator AndSplashAnim = AndroidSplashInst.GetComponent<Animator>();
        AndSplashAnim.Play("AndroidSplashAnim");
        // The six-second wait starts only once the animation is playing.
        StartCoroutine(StartHomeAfterPreTime());
    }

    IEnumerator StartHomeAfterPreTime()
    {
        yield return new WaitForSeconds(6f);
        GoToScene("Home");
        Debug.Log("Home Scene Load Started");
    }

    public void GoToScene (string SceneName) {
        StartCoroutine(LoadScene(SceneName));
    }

    IEnumerator LoadScene(string SceneName) {
        
        yield return new WaitForSeconds(0f);

        LoadingSceneOperation = SceneManager.LoadSceneAsync(SceneName);
        
        // Waits one frame per pass until Unity reports the load done.
        while (LoadingSceneOperation.isDone == false)
        {
            yield return 0;
        }

    }
    
    #endregion
}

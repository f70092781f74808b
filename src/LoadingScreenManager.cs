/*
 * Runs the loading scene. LoadScene stores the target index statically and opens scene 1, whose
 * Start hides the banner ad and runs LoadAsync. LoadAsync fades in and loads the target while
 * filling the progress bar. It then either waits for Play Games sign-in or goes straight to
 * CompleteCoRoutine. CompleteCoRoutine shows completion, fades out, and then activates the held
 * scene or, in additive mode, unloads the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingScreenManager : MonoBehaviour
{

    [Header("Loading Visuals")]
    public Image loadingIcon;
    public Image loadingDoneIcon;
    public Text loadingText;
    public Image progressBar;
    public Image fadeOverlay;
    public Image TheAnimatedWheel;

    [Header("Loading Settings")]
    public LoadSceneMode loadSceneMode;
    public ThreadPriority loadThreadPriority;

    [Header("Other")]
    public AudioListener audioListener;

    [Header("Timing Settings")]
    public float waitOnLoadEnd = 1.25f;
    public float fadeDuration = 1.25f;

    private AsyncOperation operation;
    private Scene currentScene;
    /// <summary>
    /// Static so it survives the switch to the loading scene; -1 means no target, and Start then
    /// does nothing.
    /// </summary>
    public static int sceneToLoad = -1;

    private static int loadingSceneIndex = 1;

    void Awake()
    {
        // WaitForSeconds runs on scaled time, so a timeScale left at zero by the previous scene
        // would stall the coroutines.
        Time.timeScale = 1;
    }

    public static void LoadScene(int levelNum)
    {
        // High priority covers the switch into the loading scene; StartOperation then applies
        // loadThreadPriority.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        sceneToLoad = levelNum;
        SceneManager.LoadScene(loadingSceneIndex);

    }

    void Start()
    {
        if (sceneToLoad < 0)
            return;


        if (AdMobController.Instance.BannerLoaded)
        {
            AdMobController.Instance.CloseBannerAd();
        }

        fadeOverlay.gameObject.SetActive(true);
        currentScene = SceneManager.GetActiveScene();
        StartCoroutine(LoadAsync(sceneToLoad));
    }

    IEnumerator LoadAsync(int levelNum)
    {
        ShowLoadingVisuals();
        // Waiting one frame lets the loading visuals render before the fade and load begin.
        yield return null;

        FadeIn();

        StartOperation(levelNum);
        float lastProgress = 0f;
        while (!DoneLoading())
        {
            yield return null;

            // The bar is only rewritten when progress actually moves.
            if (!Mathf.Approximately(operation.progress, lastProgress))
            {
                progressBar.fillAmount = operation.progress;
                lastProgress = operation.progress;
            }

        }
        // Unless arriving from gameplay, sign-in runs first, and DoneLoadingGPG resumes completion
        // from the login callback.
        if (!PlayerPersistntData.Instance.isFromGame)
        {
            loadingText.text = " Attempting To Login To Google Play Games ";
            yield return new WaitForSeconds(1.0f);
            GPGHelper.Instance.LoginWhileLoading();
        }
        else
        {
            StartCoroutine("CompleteCoRoutine");            
        }
    }
    public void DoneLoadingGPG(bool success)
    {
        PlayerPersistntData.Instance.isLoggedInGPG = success;
        StartCoroutine("CompleteCoRoutine");
    }
    public IEnumerator CompleteCoRoutine()
    {
        ShowCompletionVisuals();

        yield return new WaitForSeconds(waitOnLoadEnd);


        FadeOut();
        yield return new WaitForSeconds(fadeDuration);

        // Additive mode unloads the old scene. Single mode releases the held activation, which
        // replaces the current scene.
        if (loadSceneMode == UnityEngine.SceneManagement.LoadSceneMode.Additive)
        {
            SceneManager.UnloadScene(currentScene.name);
        }
        else
        {
            operation.allowSceneActivation = true;
        }
    }
    void StartOperation(int levelNum)
    {
        Application.backgroundLoadingPriority = loadThreadPriority;
        operation = SceneManager.LoadSceneAsync(levelNum, loadSceneMode);

        // With activation held, Unity stops progress at 0.9 until allowSceneActivation is set
        // again in CompleteCoRoutine.
        if (loadSceneMode == UnityEngine.SceneManagement.LoadSceneMode.Single)
            operation.allowSceneActivation = false;
    }

    bool DoneLoading()
    {
        // Single mode counts as done at progress 0.9, since it never reaches 1 while held;
        // additive mode waits for isDone.
        return (loadSceneMode == UnityEngine.SceneManagement.LoadSceneMode.Additive && operation.isDone) || (loadSceneMode == UnityEngine.SceneManagement.LoadSceneMode.Single && operation.progress >= 0.9f);
    }

    void FadeIn()
    {
        // Alpha 0 uncovers the screen; the true argument makes the fade ignore timeScale.
        fadeOverlay.CrossFadeAlpha(0f, fadeDuration, true);
    }

    void FadeOut()
    {
        fadeOverlay.CrossFadeAlpha(1f, fadeDuration, true);
    }

    void ShowLoadingVisuals()
    {
        loadingIcon.gameObject.SetActive(true);
        loadingDoneIcon.gameObject.SetActive(false);
        progressBar.fillAmount = 0.0f;
        int randLoading = 0;
        // The integer Range excludes 8, giving values 0 to 7, so the alternate text shows about
        // one time in eight.
        randLoading = UnityEngine.Random.Range(0, 8);
        if(randLoading == 0)
        {
            loadingText.text = "Hape Hape Yang Terbanting\nBukan Tanggung Jawab Kami";
        }
    }

    void ShowCompletionVisuals()
    {
        loadingIcon.gameObject.SetActive(false);
        loadingDoneIcon.gameObject.SetActive(true);
        progressBar.fillAmount = 1.0f;
        int randLoading = 0;
            randLoading = UnityEngine.Random.Range(0, 8);
            if (randLoading == 0)
            {
                loadingText.text = "Hape Hape Yang Terbanting\nBukan Tanggung Jawab Kami";
            }
    }
}

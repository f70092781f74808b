/*
 * Builds the loading scene: one camera carries LoadingScreenManager and its AudioListener, and the
 * manager holds references to images and a text on a separate loading canvas.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build index 1: the main camera with LoadingScreenManager and its visuals.
/// </summary>
public static class LoadingScene
{
    public static void Build()
    {
        GameObject cam = SceneParts.Make("MainCamera", null, 0f, 0f);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        LoadingScreenManager loading = cam.AddComponent<LoadingScreenManager>();
        loading.audioListener = cam.AddComponent<AudioListener>();

        Transform canvas = SceneParts.Canvas("LoadingCanvas").transform;
        // Each image reference is the Image that Panel adds. The icon, done icon and fade overlay
        // start inactive, while the progress bar and animated wheel start active.
        loading.loadingIcon = SceneParts.Panel("LoadingIcon", canvas, false).GetComponent<Image>();
        loading.loadingDoneIcon = SceneParts.Panel("LoadingDoneIcon", canvas, false).GetComponent<Image>();
        loading.loadingText = SceneParts.Label("LoadingText", canvas, "Loading...");
        loading.progressBar = SceneParts.Panel("ProgressBar", canvas).GetComponent<Image>();
        loading.fadeOverlay = SceneParts.Panel("FadeOverlay", canvas, false).GetComponent<Image>();
        loading.TheAnimatedWheel = SceneParts.Panel("AnimatedWheel", canvas).GetComponent<Image>();
    }
}

// Stand-in for the game's AdMob controller: ads load at once, are logged when shown, and the rewarded ad plays then rewards
// (with ADS=none there is no rewarded ad to be had).
using UnityEngine;

public class AdMobController : MonoBehaviour
{
    public static AdMobController Instance;

    public bool IntersitialLoaded;
    public bool BannerLoaded;
    public bool GlobalLoaded;
    public bool rewardedAvailable = System.Environment.GetEnvironmentVariable("ADS") != "none";
    public float rewardedLength = 2f;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RequestIntersitial()
    {
        IntersitialLoaded = true;
        Debug.Log("AdMob: interstitial loaded");
    }

    public void ShowIntersitial()
    {
        Debug.Log(IntersitialLoaded ? "AdMob: interstitial shown" : "AdMob: interstitial not loaded");
    }

    public void RequestBanner()
    {
        BannerLoaded = true;
        Debug.Log("AdMob: banner loaded and shown");
    }

    public void ShowBanner()
    {
        Debug.Log("AdMob: banner shown");
    }

    public void HideBanner()
    {
        Debug.Log("AdMob: banner hidden");
    }

    public void CloseBannerAd()
    {
        BannerLoaded = false;
        Debug.Log("AdMob: banner closed");
    }

    public void RequestGlobal()
    {
        if (!rewardedAvailable)
        {
            Debug.Log("AdMob: rewarded ad failed to load");
            GameplayController.instance.CancellingAd("Iklan Gagal Dimuat\nCoba Lagi Nanti");
            return;
        }
        GlobalLoaded = true;
        Debug.Log("AdMob: rewarded ad playing");
        Invoke("RewardedFinished", rewardedLength);
    }

    void RewardedFinished()
    {
        GlobalLoaded = false;
        Debug.Log("AdMob: rewarded ad finished, reward given");
        GameplayController.instance.RewardedAdDone();
    }
}

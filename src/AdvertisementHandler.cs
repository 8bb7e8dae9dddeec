/*
 * Decides when to show a full-screen ad and which network serves it. Deaths add 2 and wins add 10
 * to a shared static score. DoShowAd waits until that score reaches 35 and level 565 is not
 * locked, then shows AdMenu and waits for its button or Escape. If the player accepts, it resets
 * the score and tries AdMob or Unity Ads, falling back from one to the other. Awake preloads the
 * first AdMob interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class AdvertisementHandler : MonoBehaviour
{
    // PUBLIC
    public static bool adsButtonClicked = false;
    public static bool adAborted = false;
    public static AdvertisementHandler instance;
    const float DEATH_SCORE = 2;
    const float WIN_SCORE = 10;
    const float REQUIRED_SCORE = 35;

    const int MIN_AD_LEVEL_ID = 565;

    public static float adScore = 0;

    public static void DeathEvent()
    {
        adScore = adScore + DEATH_SCORE;
        Debug.Log("New ad score: " + adScore);
    }

    public static void WinEvent()
    {
        adScore = adScore + WIN_SCORE;
        Debug.Log("New ad score: " + adScore);
    }

    public void Awake()
    {
        instance = this;

        AdMobHandler.RequestInterstitial();
    }

    public IEnumerator DoShowAd()
    {
        // For example, 17 deaths give 34 and end the coroutine here; 4 wins give 40 and continue.
        if (adScore < REQUIRED_SCORE)
        {
            yield break;
        }

        // A level 565 missing from levelIcons does not block the ad; only a present, locked icon
        // does.
        if (LevelSelectionCreator.Instance.levelIcons.ContainsKey(MIN_AD_LEVEL_ID) && LevelSelectionCreator.Instance.levelIcons[MIN_AD_LEVEL_ID].iconState == LevelIconState.Locked)
        {
            yield break;
        }

        AdMenu.instance.SetEnabled(true);
        // Polls once per frame until adsButtonClicked becomes true; Escape sets it too and marks
        // the prompt as declined.
        while (adsButtonClicked == false)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                adAborted = true;
                adsButtonClicked = true;
            }
            yield return null;
        }

        AdMenu.instance.SetEnabled(false);
        adsButtonClicked = false; // Needs to be reset for any following logic, like showing menu later

        if (adAborted)
        {
            yield break;
        }
        else
        {
            adScore = 0;

            // Random.Range(0, 2) on ints yields 0 or 1, so AdMob is tried on about half the calls,
            // and always when Unity Ads is not ready; a failed AdMob attempt falls through to
            // Unity Ads below.
            int randVal = Random.Range(0, 2);
            bool admobSuccess = false;
            if (randVal == 1 || !Advertisement.IsReady())
            {
                admobSuccess = AdMobHandler.ShowInterstitial();
                Debug.Log("Trying to play admob ad. Success: " + admobSuccess + ", unity ads ready: " + Advertisement.IsReady());
            }

            if (!admobSuccess && Advertisement.IsReady())
            {
                Advertisement.Show();
                GoogleAnalyticsHandler.ShowAd();
                Debug.Log("Unity Advertisement has been shown");
            }
            else if (!admobSuccess)
            {
                GoogleAnalyticsHandler.AdNotReady();
                Debug.Log("Unity Advertisements not ready");
            }
            yield return null;

            // Only an interstitial that was shown is replaced, with a fresh request one frame
            // later.
            if (admobSuccess)
            {
                AdMobHandler.RequestInterstitial();
            }
        }
    }
}

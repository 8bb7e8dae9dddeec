/*
 * Drives the ad flow of AdvertisementHandler and AdMenu on a freshly built scene. A test raises
 * adScore, unlocks level icon 565 and starts the DoShowAd coroutine. It then answers the menu by
 * button or Escape and checks the score, the ads shown, the logged output and the analytics
 * events. AdMob is tried first, and Unity Ads takes over when AdMob has no fill. The static
 * handler state is reset for each test because static fields outlive every rebuilt scene.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : SceneTest
{
    AdvertisementHandler Ads => AdvertisementHandler.instance;
    GameObject Menu => AdMenu.instance.gameObject;

    /// <summary>
    /// Runs after the SceneTest base constructor has rebuilt the scene, so this setup lands on the
    /// new scene. The closing RequestInterstitial leaves an AdMob interstitial loaded, which lets
    /// ShowInterstitial succeed on the first click.
    /// </summary>
    public AdTests()
    {
        AdvertisementHandler.adScore = 0;
        AdvertisementHandler.adsButtonClicked = false;
        AdvertisementHandler.adAborted = false;
        Advertisement.Ready = true;
        Advertisement.Shown = 0;
        Analytics.Events.Clear();
        InterstitialAd.NoFill = false;
        AdMobHandler.RequestInterstitial();
    }

    void ReachScore()
    {
        // Three death-and-win rounds take adScore from 0 to 36. A single WinEvent on its own is
        // too low for DoShowAd to open the menu, as the first test checks.
        for (int i = 0; i < 3; i++)
        {
            AdvertisementHandler.DeathEvent();
            AdvertisementHandler.WinEvent();
        }
        Assert.Equal(36, AdvertisementHandler.adScore);
        // The offer also needs level icon 565 unlocked; the score alone does not open the menu.
        LevelSelectionCreator.Instance.levelIcons[565].iconState = LevelIconState.Unlocked;
    }

    /// <summary>
    /// Offers the ad, takes the menu's button and lets DoShowAd finish; returns what it logged.
    /// </summary>
    string ClickAd()
    {
        ReachScore();
        Ads.StartCoroutine(Ads.DoShowAd());
        // One frame lets the coroutine open the menu and wait. The two frames after the click let
        // it hide the menu and show or report the ad.
        Frame();
        return Output(() =>
        {
            AdMenu.instance.AdsButtonClicked();
            Frames(2);
        });
    }

    [Fact]
    public void NoOfferUnderTheScoreOrWhileLevel565IsLocked()
    {
        AdvertisementHandler.WinEvent();
        Ads.StartCoroutine(Ads.DoShowAd());
        Assert.False(Menu.activeSelf);

        AdvertisementHandler.adScore = 0;
        ReachScore();
        LevelSelectionCreator.Instance.levelIcons[565].iconState = LevelIconState.Locked;
        Ads.StartCoroutine(Ads.DoShowAd());
        Assert.False(Menu.activeSelf);
    }

    [Fact]
    public void EscapeAbortsAndKeepsTheScore()
    {
        ReachScore();
        Ads.StartCoroutine(Ads.DoShowAd());
        Assert.True(Menu.activeSelf);

        // Escape closes the menu without showing anything, so the score stays at 36 and no
        // analytics event is sent.
        Frame(KeyCode.Escape);
        Frames(2);
        Assert.False(Menu.activeSelf);
        Assert.Equal(36, AdvertisementHandler.adScore);
        Assert.Equal(0, Advertisement.Shown);
        Assert.Empty(Analytics.Events);
    }

    [Fact]
    public void ButtonShowsAdMobThenRequestsANewOne()
    {
        // With Unity Ads unready, the ad can only come from AdMob. No "not ready" text in the
        // output shows that Unity Ads was never asked.
        Advertisement.Ready = false;
        string output = ClickAd();

        Assert.False(Menu.activeSelf);
        Assert.Equal(0, AdvertisementHandler.adScore);
        Assert.Contains("HandleInterstitialOpened", output);
        Assert.DoesNotContain("not ready", output);
        Assert.Empty(Analytics.Events);
        // This succeeds only because a new interstitial was requested after the shown one, since a
        // shown interstitial is consumed.
        Assert.True(AdMobHandler.ShowInterstitial());
    }

    [Fact]
    public void ButtonShowsUnityAdsWithoutAdMobFill()
    {
        // Requesting again with NoFill set replaces the constructor's loaded interstitial with a
        // failed one, which sends the click on to Unity Ads.
        InterstitialAd.NoFill = true;
        AdMobHandler.RequestInterstitial();
        ClickAd();

        Assert.Equal(1, Advertisement.Shown);
        Assert.Equal(new[] { "Advertisement/ShowAd" }, Analytics.Events);
    }

    [Fact]
    public void ButtonReportsNoAdReady()
    {
        InterstitialAd.NoFill = true;
        AdMobHandler.RequestInterstitial();
        Advertisement.Ready = false;

        Assert.Contains("Unity Advertisements not ready", ClickAd());
        Assert.Equal(new[] { "Advertisement/AdNotReady" }, Analytics.Events);
        // Even with no ad shown the score resets to 0, unlike on the Escape path.
        Assert.Equal(0, AdvertisementHandler.adScore);
    }

    [Fact]
    public void InterstitialLoadsShowsOnceOrFailsToLoad()
    {
        Assert.Contains("HandleInterstitialLoaded", Output(AdMobHandler.RequestInterstitial));
        Assert.True(AdMobHandler.ShowInterstitial());
        // A loaded interstitial is used up by one show; a second call returns false until another
        // request succeeds.
        Assert.False(AdMobHandler.ShowInterstitial());

        InterstitialAd.NoFill = true;
        Assert.Contains("with message: No fill", Output(AdMobHandler.RequestInterstitial));
        Assert.False(AdMobHandler.ShowInterstitial());
    }
}

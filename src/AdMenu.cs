using UnityEngine;

/// <summary>
/// The menu that offers an ad. It is hidden until AdvertisementHandler shows it.
/// </summary>
public class AdMenu : MonoBehaviour
{
    public static AdMenu instance;

    void Awake()
    {
        instance = this;
        SetEnabled(false);
    }

    public void SetEnabled(bool value)
    {
        gameObject.SetActive(value);
    }

    /// <summary>
    /// The menu's button: the ad is wanted.
    /// </summary>
    public void AdsButtonClicked()
    {
        AdvertisementHandler.adAborted = false;
        AdvertisementHandler.adsButtonClicked = true;
    }
}

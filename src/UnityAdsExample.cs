/*
 * Initializes Unity Ads with gameId on start; ShowDefaultAd shows an ad only when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    public string gameId = "1234567";

    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    public void ShowDefaultAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}

using GreedyGame.Commons;
using GreedyGame.Runtime;
using UnityEngine;

/// <summary>
/// Starts the GreedyGame agent on the first scene and raises isLoadingStartNow once the campaign is
/// resolved, whichever way; LoadingGreedy then loads Home.
/// </summary>
public class GreedyCampaignLoader : MonoBehaviour
{
    public static bool isLoadingStartNow;

    void Start()
    {
        GGAdConfig config = new GGAdConfig();
        config.setListener(new GreedyAgentListener());
        GreedyGameAgent.Instance.init(config);
    }

    public class GreedyAgentListener : IAgentListener
    {
        public void onAvailable(string campaignId)
        {
            isLoadingStartNow = true;
        }

        public void onUnavailable()
        {
            isLoadingStartNow = true;
        }

        public void onError(string error)
        {
            isLoadingStartNow = true;
        }
    }
}

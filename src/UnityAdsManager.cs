/*
 * Singleton that initializes Unity Ads once and shows the video placement. When the ad ends, it
 * destroys the given popup and resumes the flow named in AdColonyManager.situation.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsManager : MonoBehaviour
{
    public const string ID = "YOUR_UNITY_ADS_GAME_ID";
    public const string PLACEMENT = "video";

    public bool isTest = false;

    static UnityAdsManager instance;
    public static UnityAdsManager Instance
    {
        get
        {
            if (null == instance)
            {
                // An existing manager in the scene is reused; if none exists, a new GameObject is
                // created to hold one.
                instance = FindObjectOfType(typeof(UnityAdsManager)) as UnityAdsManager;
            }

            if (null == instance)
            {
                instance = new GameObject().AddComponent<UnityAdsManager>();
            }

            return instance;
        }
    }

    void Awake()
    {
        
        // Later copies destroy themselves, so only the first manager initializes the SDK and
        // survives scene loads.
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            Advertisement.UnityDeveloperInternalTestMode = isTest;
            Advertisement.debugLevel = Advertisement.DebugLevel.ERROR;

            if (Advertisement.isSupported)
            {
                Advertisement.allowPrecache = true;
                Advertisement.Initialize(ID, false);
            }
        }
    }

    public static void Show(GameObject popup = null)
    {
        GameManager.adPlay = true;
        ShowOptions showOption = new ShowOptions();
        showOption.pause = false;
        // The ShowResult is ignored, so skipped, failed and finished ads all continue the same
        // way. Situation is cleared afterwards so a stale value cannot trigger a later restart or
        // map display.
        showOption.resultCallback = (ShowResult result) =>
        {
            if (popup)
                Destroy(popup);

            if (AdColonyManager.situation == "GameOver")
            {
                GameManager.instance.ReStart();
            }
            else if (AdColonyManager.situation == "ChapterClear")
            {
                MainManager.MapShow(false, false);
            }

            AdColonyManager.situation = string.Empty;
        };

        Advertisement.Show(PLACEMENT, showOption);
    }
}

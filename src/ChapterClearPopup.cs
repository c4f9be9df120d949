/*
 * Runs the popup shown when a chapter is cleared. Start hides the ad hint when the continue bonus
 * is owned or chapter 1 is selected, records which ad networks are ready, and, for players past
 * chapter three, randomly offers a Facebook share or a store review. OnChapter logs the clear,
 * then, for players past chapter three without the continue bonus, gives the popup to the first
 * ready network in the order Vungle, Unity, AdMob, AdColony and returns, leaving that network to
 * close it. Otherwise it shows the map and destroys the popup. OnPosting follows the choice Start
 * stored in FB.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ChapterClearPopup : MonoBehaviour {

    private const string iOS_APPID = "YOUR_IOS_APP_ID";

    public GameObject t_adtext;
    public GameObject pb_review;

    public UIButton bt_posting;

    public UISprite sp_char;
    public UILabel t_info;
    public UILabel t_bttext;

    public static string review_address = string.Empty;

    private bool FB = false;

    private bool enableUnityADS = false;
    private bool enableAdColonyADS = false;
    private bool enableAdMobADS = false;
    private bool enableVungleADS = false;

    private string buttonSpriteName = "BT_Green_";

	void Start ()
    {

        if (UserData.inapplist.ContinueBonus || GameManager.SelectChapter == 1)
        {
            t_adtext.SetActive(false);
        }

        
        if (Advertisement.isReady(UnityAdsManager.PLACEMENT))
        {
            enableUnityADS = true;
        }

		if(AdColonyManager.IsVideoAvailable())
		{
			enableAdColonyADS = true;
		}

        if (GoogleAdMobManager.Instance.Enabled() == true)
        {
            enableAdMobADS = true;
        }

        // The field is static, so the store URL is built at most once, and a value that is already
        // set is kept.
        if (review_address == string.Empty)
        {
            review_address = "market://details?id=" + Common.packageName;
        }

        SoundManager.PlayConnection("Main", false, 0);

        // Chapters below 4 return early, so MakePixelPerfect is skipped for them.
        if (UserData.UserChapter < 4)
        {
            pb_review.SetActive(false);
            return;
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so rand is 0 or 1. Each prompt
            // appears only if that action is not yet done; otherwise the panel stays hidden.
            int rand = Random.Range(0, 2);
            if (rand == 0 && !UserData.FaceBook)
            {
                pb_review.SetActive(true);
                this.FB = true;
                sp_char.spriteName = "Character7";
                t_bttext.text = Localization.Get("share");

                // If the reward character is already owned, the share text shows the gold amount;
                // otherwise it names the character.
                if (UserData.EncToDecBool(UserData.charInfo[UserData.EncToDecInt(FaceBookManager.RewardChar)].own))
                {
                    t_info.text = Localization.Get("postingtext1").Replace("##", Lock.Decrypt(FaceBookManager.RewardGold) + "G");
                }
                else
                {
                    t_info.text = Localization.Get("postingtext0").Replace("##", Localization.Get("charname" + UserData.EncToDecInt(FaceBookManager.RewardChar)));
                }

            }
            else if (rand == 1 && !UserData.Review)
            {
                pb_review.SetActive(true);
                this.FB = false;
                sp_char.spriteName = "Character2";
                t_info.text = Localization.Get("reviewinfo");
                t_bttext.text = Localization.Get("goreview");
                bt_posting.normalSprite = buttonSpriteName + "off";
            }
            else
            {
                pb_review.SetActive(false);
            }
        }

        sp_char.MakePixelPerfect();
	}

    public void OnChapter()
    {
        int selnum = GameManager.SelectChapter;

        // The event is logged only when the cleared chapter is the player's current one. D4 pads
        // the number, so chapter 5 gives ChapterClear0005; chapters below 11 use AdbrixFirst and
        // later ones AdbrixRetention.
        if (selnum == UserData.UserChapter)
        {
            if (selnum < 11)
            {
                IgaworksManager.AdbrixFirst("ChapterClear" + selnum.ToString("D4"));
            }
            else
            {
                IgaworksManager.AdbrixRetention("ChapterClear" + selnum.ToString("D4"));
            }
        }
        if (UserData.UserChapter > 3)
        {
            // UnityAdsManager.Show's callback reads this value and shows the map when the ad ends.
            AdColonyManager.situation = "ChapterClear";
            if (!UserData.inapplist.ContinueBonus)
            {
                if (enableVungleADS)
                {
                    VungleADSManager.PlayAds(this.gameObject);
                    // Each branch returns without destroying the popup, because the ad manager
                    // receives the popup and destroys it after the ad.
                    return;
                }
                else
                if (enableUnityADS)
                {
                    UnityAdsManager.Show(this.gameObject);
                    return;
                }
                else
                if (enableAdMobADS)
                {
                    GoogleAdMobManager.Instance.Show(this.gameObject);
                    return;
                }
                else
                if (enableAdColonyADS)
                {
                    GameObject.Find("AdColonyManager").GetComponent<AdColonyManager>().PlayAVideo(this.gameObject);
                    return;
                }
            }
           
        }

         MainManager.MapShow(false, false);
        Destroy(this.gameObject);
    }

    public void OnPosting()
    {
        if (FB)
        {
            GameObject.Find("FaceBookManager").SendMessage("FBLogin");
        }
        else
        {
            // The flag is set before the store opens, so later Start calls no longer offer the
            // review.
            UserData.Review = true;
            Application.OpenURL(review_address);
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // On resume after the store visit, the review panel is hidden; the share panel stays until
        // Facebook login finishes.
        if (!pauseStatus)
        {
            if (!FB)
            {
                pb_review.SetActive(false);
            }
        }
    }
}

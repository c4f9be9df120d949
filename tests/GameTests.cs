/*
 * xUnit tests drive the popups, the ad manager and the particle effect through the stub engine and
 * check their labels, flags and console output. The constructor sends Console to a fresh
 * StringWriter and resets the static flags, because those statics outlive each test. Open rebuilds
 * the scene, seeds Random, creates the clear popup and runs one frame so that its Start has run.
 * Shown joins the visible state into one string.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    // Seeds for Random.Range(0, 2): 1 draws the share offer, 0 the review offer.
    const int SHARE = 1, REVIEW = 0;
    StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        UserData.FaceBook = UserData.Review = UserData.inapplist.ContinueBonus = GameManager.adPlay = false;
    }

    static ChapterClearPopup Open(int chapter, int seed)
    {
        Program.Scene(chapter);
        // Seeded after Scene and before the frame below, so the Random.Range draw made when the
        // popup starts is fixed.
        UnityEngine.Random.seed = seed;
        ChapterClearPopup popup = Program.ChapterClear();
        Player.Frame(0);
        return popup;
    }

    static string Shown(ChapterClearPopup popup)
    {
        // Fields in order: ad hint shown, offer shown, character sprite, info text, button text
        // and button sprite.
        return popup.t_adtext.activeSelf + " " + popup.pb_review.activeSelf + " " + popup.sp_char.spriteName + " " + popup.t_info.text + " " + popup.t_bttext.text + " " + popup.bt_posting.normalSprite;
    }

    [Fact]
    public void ArtifactPopupShowsTheArtifactAndCloses()
    {
        ArtifactPopup popup = Program.Artifact(1);
        Assert.Equal("Ati02 Key Opens a door.", popup.sp_artifact.spriteName + " " + popup.t_head.text + " " + popup.t_info.text);
        popup.OnClose();
        // The implicit bool turns false once Destroy has marked the object destroyed.
        Assert.False(popup.gameObject);
    }

    [Fact]
    public void UnityAdsManagerIsOneAndRestartsAfterGameOver()
    {
        Program.Scene(1);
        UnityAdsManager ads = UnityAdsManager.Instance;
        Assert.False(new GameObject().AddComponent<UnityAdsManager>().gameObject);
        GameObject scene = GameManager.instance.gameObject;
        AdColonyManager.situation = "GameOver";
        UnityAdsManager.Show();
        // After a GameOver show, adPlay is expected set, the manager kept, the old GameManager
        // object destroyed and situation cleared.
        Assert.True(GameManager.adPlay && ads.gameObject && !scene && AdColonyManager.situation == string.Empty);
    }

    [Fact]
    public void ChapterClearPopupOpensWithAnOffer()
    {
        ChapterClearPopup popup = Open(4, REVIEW);
        Assert.Equal("True True Character2 Rate the game! Review BT_Green_off", Shown(popup));
        Assert.True(GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("market://details?id=YOUR_PACKAGE_NAME", ChapterClearPopup.review_address);
        Assert.Equal("True True Character7 Share to get Luna! Share ", Shown(Open(4, SHARE)));
    }

    [Fact]
    public void ChapterClearOffersGoldOrHidesTheOffer()
    {
        // Owning character index 7 is expected to switch the share reward to gold, 500.
        UserData.charInfo[7].own = Lock.Encrypt("True");
        Assert.Equal("Share to get 500G!", Open(4, SHARE).t_info.text);
        UserData.charInfo[7].own = Lock.Encrypt("False");
        // Chapter 1 is expected to show neither the hint nor the offer, and chapter 3 the hint
        // only; with all three flags set, chapter 5 shows neither for either seed.
        Assert.StartsWith("False False", Shown(Open(1, REVIEW)));
        Assert.StartsWith("True False", Shown(Open(3, SHARE)));
        UserData.inapplist.ContinueBonus = UserData.Review = UserData.FaceBook = true;
        Assert.StartsWith("False False", Shown(Open(5, REVIEW)));
        Assert.StartsWith("False False", Shown(Open(5, SHARE)));
    }

    [Fact]
    public void ContinueShowsTheMapAfterTheAdOrAtOnce()
    {
        ChapterClearPopup popup = Open(4, REVIEW);
        popup.OnChapter();
        Assert.True(GameObject.Find("Map") && !popup.gameObject);
        UserData.inapplist.ContinueBonus = true;
        popup = Open(11, REVIEW);
        popup.OnChapter();
        Assert.True(GameObject.Find("Map") && !popup.gameObject);
        UserData.inapplist.ContinueBonus = GameManager.adPlay = false;
        popup = Open(3, REVIEW);
        GameManager.SelectChapter = 2;
        popup.OnChapter();
        // Chapter 4 logs AdbrixFirst with a four-digit chapter and then the ad line; chapter 11
        // with ContinueBonus logs AdbrixRetention and no ad; chapter 3 after SelectChapter 2 adds
        // nothing.
        Assert.Equal("AdbrixFirst ChapterClear0004\nAd: video\nAdbrixRetention ChapterClear0011\n", output.ToString());
    }

    [Fact]
    public void PostingSharesOrOpensTheReview()
    {
        Open(4, SHARE).OnPosting();
        Open(4, REVIEW).OnPosting();
        Assert.True(UserData.Review);
        // With nobody signed in, sharing reaches the FBLogin line, while the review offer opens
        // review_address.
        Assert.Equal("Facebook cannot be reached: nobody signed in\nOpen " + ChapterClearPopup.review_address + "\n", output.ToString());
    }

    [Fact]
    public void ComingBackHidesOnlyTheReviewOffer()
    {
        ChapterClearPopup popup = Open(4, SHARE);
        // Calls OnApplicationPause(false) on each component, as on resuming; only the review offer
        // is expected to hide.
        popup.gameObject.SendMessage("OnApplicationPause", false);
        Assert.True(popup.pb_review.activeSelf);
        popup = Open(4, REVIEW);
        popup.gameObject.SendMessage("OnApplicationPause", false);
        Assert.False(popup.pb_review.activeSelf);
    }

    [Fact]
    public void EffectStartsPlaysAndEnds()
    {
        ParticleController effect = Program.Effect();
        string events = string.Empty;
        effect.OnStartEvent += delegate { events += "start "; };
        effect.OnCompleteEvent += delegate { events += " complete"; };
        effect.destroyTime = 1;
        effect.sortingOrder = 3;
        // Half a second runs Start, which fires the start event, and then Update, before the
        // renderer is read.
        Player.Frame(0.5f);
        events += effect.renderer.sortingLayerName + effect.renderer.sortingOrder;
        // A thousand seconds passes destroyTime 1, so the completion event is expected to fire.
        Player.Frame(1000);
        Assert.Equal("start Default3 complete", events);
        Assert.True(effect.particleSystem.isPlaying);
    }

    [Fact]
    public void ScalingAnEffectScalesItsParticles()
    {
        ParticleController effect = Program.Effect();
        ParticleEmitter emitter = effect.gameObject.AddComponent<ParticleEmitter>();
        string sizes = string.Empty;
        foreach (float scale in new float[] { 1, 2, 4, 0 })
        {
            effect.particleScale = scale;
            effect.alsoScaleGameobject = scale > 2;
            Player.Frame(0);
            // Each entry: particle start size, emitter max size, trail end width and transform
            // scale x.
            sizes += effect.particleSystem.startSize + " " + emitter.maxSize + " " + effect.GetComponentsInChildren<TrailRenderer>()[0].endWidth + " " + effect.transform.localScale.x + ", ";
        }
        // Scale 2 without alsoScaleGameobject leaves the transform at 1; scale 4 with it scales
        // all four; scale 0 is expected to change nothing, so the 4s stay.
        Assert.Equal("1 1 1 1, 2 2 2 1, 4 4 4 4, 4 4 4 4, ", sizes);
    }
}

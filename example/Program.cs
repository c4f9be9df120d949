// The host's part: builds the scene, runs frames and presses the popups' buttons.
using System;
using UnityEngine;

public class Program
{
    public static void Main(string[] args)
    {
        // A missing argument throws IndexOutOfRangeException, and a non-numeric one throws
        // FormatException.
        Scene(int.Parse(args[0]));
        ArtifactPopup artifact = Artifact(int.Parse(args[1]));
        Console.WriteLine("Artifact: " + artifact.sp_artifact.spriteName + ", " + artifact.t_head.text + ": " + artifact.t_info.text);
        artifact.OnClose();

        ChapterClearPopup popup = ChapterClear();
        // Runs Start on every component that has not started yet, the new popup included, before
        // its labels are read.
        Player.Frame(0);
        Console.WriteLine("Chapter clear: ad hint " + popup.t_adtext.activeSelf + ", offer " + popup.pb_review.activeSelf + " " + popup.t_info.text);
        if (popup.pb_review.activeSelf)
            popup.OnPosting();
        popup.OnChapter();
        // GameObject.Find skips inactive objects, and Scene creates Map hidden, so this prints
        // True only once something has activated Map.
        Console.WriteLine("Map shown: " + (GameObject.Find("Map") != null));

        ParticleController effect = Effect();
        effect.destroyTime = 1;
        effect.OnCompleteEvent += delegate { Console.WriteLine("Effect ends at size " + effect.particleSystem.startSize); };
        Player.Frame(0);
        effect.particleScale = 2;
        // Advances Player.time by one second to match destroyTime, so a destroy scheduled with
        // that delay falls due in this frame.
        Player.Frame(1);
    }

    public static void Scene(int chapter)
    {
        // Destroys every object not marked by DontDestroyOnLoad, so repeated calls, as the tests
        // make, start from an empty scene.
        Application.LoadLevel("Main");
        UserData.UserChapter = chapter;
        GameManager.SelectChapter = chapter;
        UnityAdsManager ads = UnityAdsManager.Instance;
        new GameObject().AddComponent<GameManager>();
        MainManager main = new GameObject().AddComponent<MainManager>();
        main.map = new GameObject("Map");
        main.map.SetActive(false);
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.source = sound.gameObject.AddComponent<AudioSource>();
        sound.clips = new AudioClip[] { new AudioClip() };
        // PlayConnection picks clips by name, so "Main" is the only name it can find here.
        sound.clips[0].name = "Main";
        new GameObject("AdColonyManager").AddComponent<AdColonyManager>();
        new GameObject("FaceBookManager").AddComponent<FaceBookManager>();
    }

    public static ArtifactPopup Artifact(int select)
    {
        ArtifactPopup popup = new GameObject().AddComponent<ArtifactPopup>();
        popup.t_head = Widget<UILabel>();
        popup.t_info = Widget<UILabel>();
        popup.sp_artifact = Widget<UISprite>();
        // AddComponent has already run Awake and OnEnable before the widgets were assigned, so
        // only Init and later calls can use them.
        popup.Init(select);
        return popup;
    }

    public static ChapterClearPopup ChapterClear()
    {
        ChapterClearPopup popup = new GameObject().AddComponent<ChapterClearPopup>();
        popup.t_adtext = new GameObject();
        popup.pb_review = new GameObject();
        popup.bt_posting = Widget<UIButton>();
        popup.sp_char = Widget<UISprite>();
        popup.t_info = Widget<UILabel>();
        popup.t_bttext = Widget<UILabel>();
        // The popup's Start has not run yet; it runs on the next Player.Frame.
        return popup;
    }

    public static ParticleController Effect()
    {
        GameObject effect = new GameObject();
        effect.AddComponent<ParticleSystem>();
        GameObject trail = new GameObject();
        trail.transform.parent = effect.transform;
        trail.AddComponent<TrailRenderer>();
        // Added last, after the particle system and the child trail exist, so its Awake and
        // OnEnable can already find them.
        return effect.AddComponent<ParticleController>();
    }

    static T Widget<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }
}

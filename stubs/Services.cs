// Stand-ins for the ad, analytics and sign-in services, which cannot be reached here.
using System;
using UnityEngine;

public class AdColonyManager : MonoBehaviour
{
    public static string situation = string.Empty;
    public static bool IsVideoAvailable() { return false; }
    public void PlayAVideo(GameObject popup) { }
}

public class GoogleAdMobManager
{
    public static GoogleAdMobManager Instance = new GoogleAdMobManager();
    public bool Enabled() { return false; }
    public void Show(GameObject popup) { }
}

public static class VungleADSManager
{
    public static void PlayAds(GameObject popup) { }
}

public static class IgaworksManager
{
    public static void AdbrixFirst(string name) { Console.WriteLine("AdbrixFirst " + name); }
    public static void AdbrixRetention(string name) { Console.WriteLine("AdbrixRetention " + name); }
}

public class FaceBookManager : MonoBehaviour
{
    public static string RewardChar = Lock.Encrypt("7");
    public static string RewardGold = Lock.Encrypt("500");

    void FBLogin() { Console.WriteLine("Facebook cannot be reached: nobody signed in"); }
}

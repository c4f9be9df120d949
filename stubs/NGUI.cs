// Stand-in for NGUI: widgets that draw nothing, and Localization from Localization.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = string.Empty; }
public class UIButton : MonoBehaviour { public string normalSprite = string.Empty; }

public class UISprite : MonoBehaviour
{
    public string spriteName = string.Empty;
    /// <summary>
    /// Does nothing here; NGUI's MakePixelPerfect resizes the sprite to its pixel size.
    /// </summary>
    public void MakePixelPerfect() { }
}

public static class Localization
{
    static Dictionary<string, string> table = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt"))
        .Select(line => line.Split('=')).ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());

    public static string Get(string key)
    {
        string value;
        return table.TryGetValue(key, out value) ? value : key;
    }
}

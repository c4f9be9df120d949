/*
 * Static player state: flags, the chapter, an in-app list and eight CharInfo entries whose own
 * field starts as Lock-encrypted "False". EncToDecInt and EncToDecBool decrypt with Lock and then
 * parse, throwing FormatException on text that is not a number or boolean.
 */
using System.Linq;

public class UserData
{
    public class InAppList
    {
        public bool ContinueBonus = false;
    }

    public class CharInfo
    {
        public string own = Lock.Encrypt("False");
    }

    public static InAppList inapplist = new InAppList();
    public static int UserChapter = 1;
    public static bool FaceBook = false;
    public static bool Review = false;

    public static CharInfo[] charInfo = Enumerable.Range(0, 8).Select(i => new CharInfo()).ToArray();

    public static int EncToDecInt(string value)
    {
        return int.Parse(Lock.Decrypt(value));
    }

    public static bool EncToDecBool(string value)
    {
        return bool.Parse(Lock.Decrypt(value));
    }
}

using System;
using System.Linq;
using System.Text;

// Stored values are XORed with a key, then kept as Base64.
public class Lock
{
    private const byte key = 0x5A;

    public static string Encrypt(string value)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value).Select(b => (byte)(b ^ key)).ToArray());
    }

    public static string Decrypt(string value)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(value).Select(b => (byte)(b ^ key)).ToArray());
    }
}

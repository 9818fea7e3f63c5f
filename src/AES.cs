using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The save format: AES in CBC mode with a key of the password's SHA-256 hash; the text is the
/// Base64 of a random IV followed by the cipher text.
/// </summary>
public static class AES
{
    private const int IvLength = 16;

    public static string Encrypt(string text, string password)
    {
        using (var aes = Create(password))
        {
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            var data = new byte[IvLength + cipher.Length];
            aes.IV.CopyTo(data, 0);
            cipher.CopyTo(data, IvLength);
            return Convert.ToBase64String(data);
        }
    }

    public static string Decrypt(string text, string password)
    {
        var data = Convert.FromBase64String(text);
        using (var aes = Create(password))
        {
            var plain = aes.DecryptCbc(data.AsSpan(IvLength), data.AsSpan(0, IvLength));
            return Encoding.UTF8.GetString(plain);
        }
    }

    private static Aes Create(string password)
    {
        var aes = Aes.Create();
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
        return aes;
    }
}

using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

public static class SiteSpecific_Encryption
{
    // A stored secret is Base64 of a 16-byte IV followed by AES-256-CBC (PKCS7) cipher text, keyed by the SHA-256
    // of the site secret in web.config followed by the settings row's RandomNumber.
    public static string Decrypt2FAKey(int RandomNumber, string EncryptedValue)
    {
        if (string.IsNullOrEmpty(EncryptedValue))
            return string.Empty;

        byte[] data = Convert.FromBase64String(EncryptedValue);
        byte[] iv = new byte[16];
        Array.Copy(data, iv, iv.Length);

        using (SHA256 sha256 = SHA256.Create())
        using (Aes aes = Aes.Create())
        {
            byte[] key = sha256.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["SiteSecret"] + RandomNumber));
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
        }
    }
}

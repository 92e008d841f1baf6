using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Provides Rfc2898 encryption based on Des
/// </summary>
public class DESEncryption : IEncryption
{
    /// <summary>
    /// Encrypt and TryDecrypt must use the same count. Changing it makes existing ciphertext
    /// undecryptable.
    /// </summary>
    private const int Iterations = 1000;
    // the IV is at the start of the ciphertext as raw bytes
    // the rest is the payload as raw bytes

    public string Encrypt(string plainText, string password)
    {
        if (plainText == null)
        {
            throw new ArgumentNullException("plainText");
        }

        if (string.IsNullOrEmpty(password))
        {
            throw new ArgumentNullException("password");
        }

        //Generate a random IV
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.GenerateIV();

        // pass in password and random iv to get key bytes
        Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(password, des.IV, Iterations);
        // The IV doubles as the PBKDF2 salt, so the same password gives a different DES key for
        // each message. DES takes an 8-byte key.
        byte[] key = pdb.GetBytes(8);

        using (MemoryStream encryptionStream = new MemoryStream())
        {
            //Write the random iv bytes first
            using (CryptoStream encrypt = new CryptoStream(encryptionStream, des.CreateEncryptor(key, des.IV), CryptoStreamMode.Write))
            {
                // The IV goes straight into the MemoryStream, not through the CryptoStream, so the
                // first 8 bytes stay unencrypted. TryDecrypt reads them back as both IV and salt.
                // This write must come before any encrypt.Write.
                encryptionStream.Write(des.IV, 0, des.IV.Length);
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                encrypt.Write(plainTextBytes, 0, plainTextBytes.Length);
                encrypt.FlushFinalBlock();

                // ToArray is called after FlushFinalBlock so the padded last block is included.
                // The layout is 8 IV bytes followed by the ciphertext, then Base64.
                return Convert.ToBase64String(encryptionStream.ToArray());
            }
        }        
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {

        // Empty input returns false instead of throwing.
        if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password))
        {
            plainText = string.Empty;
            return false;
        }

        try
        {

            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (MemoryStream ms = new MemoryStream(cipherBytes))
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                //Read the first 8 bytes which is the random iv
                byte[] iv = new byte[8];
                ms.Read(iv, 0, iv.Length);

                // pass in password and random iv to get key bytes
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(password, iv, Iterations);
                // Salt, iteration count and key length must match Encrypt exactly, or the key
                // differs and padding fails.
                byte[] key = pdb.GetBytes(8);

                using (CryptoStream encrypt = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                {
                    using (StreamReader sr = new StreamReader(encrypt))
                    {
                        plainText = sr.ReadToEnd();
                        return true;
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // Bad Base64 and wrong-password padding errors both end here, returning false with an
            // empty string.
            Console.WriteLine(ex);
            plainText = string.Empty;
            return false;
        }
    }
}

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PriveLio.Cryptic
{
    /// <summary>
    /// Rijndael (AES) Verschlüsselung mit einem aus der Passphrase abgeleiteten Schlüssel.
    /// The cipher text is Base64 (IV + encrypted UTF-8 bytes), so it survives the ASCII sending.
    /// </summary>
    public class RijndaelEnhanced
    {
        private byte[] Key;

        public RijndaelEnhanced(string passPhrase)
        {
            Key = new Rfc2898DeriveBytes(passPhrase, Encoding.ASCII.GetBytes("PriveLio")).GetBytes(32);
        }

        public string Encrypt(string plainText)
        {
            using (Rijndael aes = Rijndael.Create())
            {
                aes.Key = Key; //ein neuer zufälliger IV je Nachricht
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        /// <summary>
        /// Entschlüsselt einen mit Encrypt erzeugten Text; under another pass phrase it throws
        /// CryptographicException (or, rarely, gives garbage).
        /// </summary>
        public string Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Rijndael aes = Rijndael.Create())
            {
                aes.Key = Key;
                aes.IV = data.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
        }
    }
}

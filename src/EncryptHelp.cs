/*
 * Turns a string into uppercase hex DES ciphertext and back, using one shared static instance and
 * the key text in sKey. DESDecrypt only accepts the hex format that DESEncrypt produces.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;//引入命名空间

public class EncryptHelp
{
    public static EncryptHelp Instance = new EncryptHelp();
    private string sKey = "12345678";
    /// Encrypt the value with DES and return it as a hex string.
    /// <param name="pToEncrypt">The string to encrypt</param>
    public string DESEncrypt(string pToEncrypt)
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
        // Key and IV both come from the ASCII bytes of sKey. DES needs exactly 8 bytes for each,
        // so sKey must stay eight ASCII characters.
        des.Key = Encoding.ASCII.GetBytes(sKey);
        des.IV = Encoding.ASCII.GetBytes(sKey);
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // FlushFinalBlock writes the padded last block. Without it the final bytes would be
        // missing from ms.
        cs.FlushFinalBlock();
        StringBuilder ret = new StringBuilder();
        foreach (byte b in ms.ToArray())
        {
            // Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and the output is
            // twice as long as the ciphertext.
            ret.AppendFormat("{0:X2}", b);
        }
        return ret.ToString();
    }
    /// Decrypt a hex string produced by DESEncrypt with DES.
    /// <param name="pToDecrypt">The hex string to decrypt</param>
    public string DESDecrypt(string pToDecrypt)
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
        for (int x = 0; x < pToDecrypt.Length / 2; x++)
        {
            // Reads two hex characters per byte. An odd-length input drops its last character, and
            // a non-hex pair makes Convert.ToInt32 throw.
            inputByteArray[x] = (byte)Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
        }
        des.Key = Encoding.ASCII.GetBytes(sKey);
        des.IV = Encoding.ASCII.GetBytes(sKey);
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        cs.FlushFinalBlock();

        // Encoding.Default has to match the encoding used in DESEncrypt, or non-ASCII text will
        // not come back unchanged.
        return Encoding.Default.GetString(ms.ToArray());
    }

}

/*
 * Turns a string into Base64 text and back with Rijndael in ECB mode and PKCS7 padding, using the
 * same key in both methods, so Decrypt(Encrypt(s)) gives back s.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;


public static class Crypter 
{
    static public string Encrypt(string toEncrypt)
    {
        // The two methods must keep this key identical. Its 32 UTF-8 bytes make a 256-bit key, and
        // the block size stays at the RijndaelManaged default.
        byte[] key = System.Text.Encoding.UTF8.GetBytes("12345678901234567890123456789012");

        byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = key;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    static public string Decrypt(string toDecrypt)
    {
        byte[] key = System.Text.Encoding.UTF8.GetBytes("12345678901234567890123456789012");

        // Text that is not valid Base64 throws FormatException here, and a wrong key or damaged
        // data fails at the padding check with CryptographicException.
        byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = key;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

        return System.Text.UTF8Encoding.UTF8.GetString(resultArray);
    }
}

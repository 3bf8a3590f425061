using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class CryptUtils : MonoBehaviour
{
    static MD5 _md5 = null;

    static void SetupMD5()
    {
        if (_md5 == null)
        {
            _md5 = MD5.Create();
        }
    }

    public static string GetMd5Hash(string input)
    {
        SetupMD5();

        // Convert the input string to a byte array and compute the hash.
        byte[] data = _md5.ComputeHash(Encoding.UTF8.GetBytes(input));

        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data 
        // and format each one as a hexadecimal string.
        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString();
    }

    // Verify a hash against a string.
    public static bool VerifyMd5Hash(string input, string hash)
    {
        // Hash the input.
        string hashOfInput = GetMd5Hash(input);

        // Create a StringComparer an compare the hashes.
        StringComparer comparer = StringComparer.OrdinalIgnoreCase;

        if (0 == comparer.Compare(hashOfInput, hash))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

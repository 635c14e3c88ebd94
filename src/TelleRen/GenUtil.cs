/*
 * String helpers used as extension methods: Sync and Desync turn text into Base64 DES ciphertext
 * and back with a caller-given key and a fixed IV, ParseVal takes a four-character slice,
 * AlphaNumeric shifts each character down by one, and DesyncFix stops the resource whose name it
 * is given. Sync and Desync each overwrite the shared static key before using it, so it holds
 * whatever the latest call supplied.
 */
using CitizenFX.Core;
using CitizenFX.Core.Native;
using TelleRen;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Linq;

namespace TelleRen
{
    public static class GenUtil {
    private static byte[] key = new byte[0];
    /// <summary>
    /// Sync and Desync must use this same IV for a round trip to give back the original text.
    /// </summary>
    private static byte[] IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };

    /// <summary>
    /// Takes zero-based indexes 4 to 7, so "abcdefghij" gives "efgh"; null or a string shorter than
    /// 8 characters throws inside the try and yields an empty string.
    /// </summary>
    public static string ParseVal(this string key)
    {
        try
        {
            string substr = key.Substring(4, 4);
            return substr;
        }
        catch
        {
            return "";
        }
    }
        /// <summary>
        /// DES takes an 8-byte key, so SEncryptionKey must encode to exactly 8 UTF-8 bytes; on any
        /// exception the exception's Message is returned in place of Base64 text.
        /// </summary>
        public static string Sync(this string stringToEncrypt, string SEncryptionKey)
        {
            try
            {
                key = Encoding.UTF8.GetBytes(SEncryptionKey);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
                return e.Message;
            }

        }
        /// <summary>
        /// Reverses Sync given the same key; failures such as invalid Base64, a wrong key or bad
        /// padding also return the exception's Message.
        /// </summary>
        public static string Desync(this string stringToDecrypt, string sEncryptionKey)
        {
            var inputByteArray = new byte[stringToDecrypt.Length + 1];
            try
            {
                key = Encoding.UTF8.GetBytes(sEncryptionKey);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                Encoding encoding = System.Text.Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception e )
            {
                return e.Message;
            }
        }
        public static void DesyncFix(this string rn)
        {
            API.StopResource(rn);
        }
        /// <summary>
        /// Each digit d becomes d-1 ("0" gives "-1") and each other character becomes the one
        /// before it in AlphaIndex's alphabet, so "b3A" gives "a2z"; "a" or a character outside
        /// that alphabet makes AlphaIndex throw, and nothing here catches it.
        /// </summary>
        public static string AlphaNumeric(string v) {
            string es = "";
            if (v.Length > 0)
            {
                foreach (char c in v)
                {
                    if (IsNumeric(c.ToString()))
                    {
                        es = es + (int.Parse(c.ToString()) - 1).ToString();
                    }
                    else
                    {
                        es = es + AlphaIndex(c.ToString());
                    }
                }
            }

            return es;
        }
        public static bool IsNumeric(string val) { int o; return int.TryParse(val, out o); }
        public static string AlphaIndex(string l) {
            string el = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            return el.Substring(el.IndexOf(l) - 1, 1);
        }
    }
}

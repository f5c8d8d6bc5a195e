/*
 * Encrypt turns text into UTF-8 bytes, encrypts them with DES under the class's fixed key and IV,
 * and returns Base64. Decrypt reverses those steps exactly, so a string round-trips only while Key
 * and IV stay unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DeviceCommon
{
    /// <summary>
    /// DES 加密/解密(账户列表文件 User\Account.List)
    /// </summary>
    public static class DesEncrypt
    {
        /// <summary>
        /// 密钥与向量(8字节,本工程自定)
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("DevComKy");
        /// <summary>
        /// Changing Key or IV makes every string already written by Encrypt undecryptable.
        /// </summary>
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("DevComIV");

        /// <summary>
        /// 加密,返回 Base64 字符串
        /// </summary>
        public static string Encrypt(string Text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(Text);
                    cs.Write(data, 0, data.Length);
                }
                // The result is read only after the CryptoStream is disposed, because disposal
                // writes the final padded block. With the default padding, 5 bytes of text become
                // 8 encrypted bytes and 12 Base64 characters, and 8 bytes become 16.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 解密 Encrypt 生成的 Base64 字符串
        /// </summary>
        public static string Decrypt(string Text)
        {
            byte[] data = Convert.FromBase64String(Text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace DeviceCommon
{
    /// <summary>
    /// 加密/解密(账户列表文件 User\Account.List)
    /// 用当前系统用户的数据保护密钥(DPAPI),程序里不带密钥
    /// </summary>
    public static class DesEncrypt
    {
        /// <summary>
        /// 加密,返回 Base64 字符串
        /// </summary>
        public static string Encrypt(string Text)
        {
            byte[] data = Encoding.UTF8.GetBytes(Text);
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// 解密 Encrypt 生成的 Base64 字符串
        /// </summary>
        public static string Decrypt(string Text)
        {
            byte[] data = Convert.FromBase64String(Text);
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
        }
    }
}

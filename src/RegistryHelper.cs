using System;
using System.Linq;
using Microsoft.Win32;

namespace POS
{
    public static class RegistryHelper
    {
        private const string RootKey = "SOFTWARE";
        private const string ProductKey = "C8POS";
        /// <summary>
        /// Full path under HKEY_LOCAL_MACHINE, e.g. "SOFTWARE\C8POS".
        /// </summary>
        private const string SubKey = RootKey + "\\" + ProductKey;

        /// <summary>
        /// Runs before every read, write and delete; HKLM\SOFTWARE is opened for writing only
        /// when the C8POS key is missing, so a read of an existing key needs no write access.
        /// </summary>
        private static void EnsureSubKeyExists()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey))
            {
                if (key != null) return;
            }
            // 写入注册表 - 需要更高权限
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RootKey, true)) // 使用 RegistryKey.OpenSubKey 方法打开注册表项，第二个参数为 true 表示打开注册表项的写入权限
            {
                // If SOFTWARE is missing (key is null), nothing is created here; the caller's own
                // open then decides.
                if (key != null && !key.GetSubKeyNames().Contains(ProductKey))
                {
                    key.CreateSubKey(ProductKey); // 使用 RegistryKey.CreateSubKey 方法创建注册表项
                }
            }
        }
        public static void WriteValue(string name, object value)
        {
            EnsureSubKeyExists();

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, true)) // 使用 RegistryKey.OpenSubKey 方法打开注册表项，第二个参数为 true 表示打开注册表项的写入权限
            {
                if (key != null)
                {
                    key.SetValue(name, value); // 使用 RegistryKey.SetValue 方法设置注册表项的值
                }
                else
                {
                    throw new InvalidOperationException("Registry key not found.");
                }
            }
        }

        public static object ReadValue(string name)
        {
            EnsureSubKeyExists();

            // Opened read-only, unlike the write and delete paths.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey)) // 使用 RegistryKey.OpenSubKey 方法打开注册表项
            {
                if (key != null)
                {
                    // Returns null when the value does not exist; only a missing section throws.
                    return key.GetValue(name); // 使用 RegistryKey.GetValue 方法获取注册表项的值
                }
                else
                {
                    throw new InvalidOperationException("Registry key not found.");
                }
            }
        }

        public static void DeleteValue(string name)
        {
            EnsureSubKeyExists();

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, true)) // 使用 RegistryKey.OpenSubKey 方法打开注册表项，第二个参数为 true 表示打开注册表项的写入权限
            {
                if (key != null)
                {
                    // Passing false means a missing value is ignored instead of raising an
                    // exception.
                    key.DeleteValue(name, false); // 使用 RegistryKey.DeleteValue 方法删除注册表项的值
                }
                else
                {
                    throw new InvalidOperationException("Registry key not found.");
                }
            }
        }
    }
}

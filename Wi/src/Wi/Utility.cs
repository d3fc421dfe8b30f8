using Microsoft.Win32;
using System;

namespace Wi
{
    public static class Utility
    {
        /// <summary>
        /// Reads valueName under subkey from the 64-bit view of the hive named as in
        /// "HKEY_LOCAL_MACHINE"; null when the key or the value is missing.
        /// </summary>
        public static string Get64BitRegistryKey(string hive, string subkey, string valueName)
        {
            RegistryHive root = (RegistryHive)Enum.Parse(typeof(RegistryHive), hive.Replace("HKEY_", "").Replace("_", ""), true);
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(root, RegistryView.Registry64))
            using (RegistryKey key = baseKey.OpenSubKey(subkey))
            {
                return key == null ? null : Convert.ToString(key.GetValue(valueName));
            }
        }
    }
}

/*
 * Reads and writes per-user settings as values under one registry key, so a value saved by
 * SaveSampleSetting comes back from GetSampleSetting on the next start.
 */
using Microsoft.Win32;

namespace RCSFTP.Tools
{
    /// <summary>
    /// 程序设置，按用户保存在注册表 HKEY_CURRENT_USER\Software\RCSFTP 下
    /// </summary>
    public class Common
    {
        private const string SettingKey = "Software\\RCSFTP";

        /// <summary>
        /// 读取设置，没有时返回默认值
        /// </summary>
        public static object GetSampleSetting(string key, object defaultValue)
        {
            using (RegistryKey tmpKey = Registry.CurrentUser.OpenSubKey(SettingKey))
            {
                // Before the first save the subkey does not exist, so tmpKey is null and every
                // read gives defaultValue; a missing value name gives it too.
                return tmpKey == null ? defaultValue : tmpKey.GetValue(key, defaultValue);
            }
        }

        /// <summary>
        /// 保存设置（以字符串保存，bool 为 "True"/"False"）
        /// </summary>
        public static void SaveSampleSetting(string key, object value)
        {
            using (RegistryKey tmpKey = Registry.CurrentUser.CreateSubKey(SettingKey))
            {
                tmpKey.SetValue(key, value.ToString());
            }
        }
    }
}

using Microsoft.Win32;

namespace VallaRex
{
    /// <summary>
    /// 开机自启动：HKCU\Software\Microsoft\Windows\CurrentVersion\Run 下名为 name 的值。
    /// </summary>
    public static class SystemAutoRun
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoRun(string cmd, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                return (key != null) && cmd.Equals(key.GetValue(name) as string);
            }
        }

        public static void SetAutoRun(string cmd, string name, bool enable)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (enable)
                {
                    key.SetValue(name, cmd);
                }
                else
                {
                    key.DeleteValue(name, false);
                }
            }
        }
    }
}

namespace VallaRex
{
    using System.Configuration;

    /// <summary>
    /// The program's settings. The user's choices persist per user through Save(); the two
    /// addresses are the application's own and come from VallaRex.exe.config.
    /// </summary>
    internal sealed class MyApp : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance. Synchronized wraps it so that property access from several threads
        /// is serialized.
        /// </summary>
        private static MyApp defaultInstance = ((MyApp)(ApplicationSettingsBase.Synchronized(new MyApp())));

        public static MyApp Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes a user setting that still holds its default as an empty value, which then
        /// reads back as empty: set each one to what it holds before saving.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in this.Properties)
            {
                // Only user-scoped settings are reassigned. Application-scoped ones have no setter
                // here and come from the config file.
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                {
                    this[property.Name] = this[property.Name];
                }
            }
            // The base save runs after the loop, so the reassigned values are the ones written.
            base.Save();
        }

        /// <summary>The WiFi module's own address in AP mode, and the first one tried in ST mode.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("192.168.1.15")]
        public string zLocalServerIP
        {
            get { return ((string)(this["zLocalServerIP"])); }
        }

        /// <summary>The remote server's address.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("203.0.113.10")]
        public string zRemoteServerIP
        {
            get { return ((string)(this["zRemoteServerIP"])); }
        }

        /// <summary>
        /// Default strings are converted to each property's type when read. A default that does not
        /// convert, such as a non-numeric text for an int, fails on first access.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int aFirstWork
        {
            get { return ((int)(this["aFirstWork"])); }
            set { this["aFirstWork"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int bFirstWork
        {
            get { return ((int)(this["bFirstWork"])); }
            set { this["bFirstWork"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public uint zMyUartMode
        {
            get { return ((uint)(this["zMyUartMode"])); }
            set { this["zMyUartMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool zAutoRunEn
        {
            get { return ((bool)(this["zAutoRunEn"])); }
            set { this["zAutoRunEn"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool zAutoOpenComEn
        {
            get { return ((bool)(this["zAutoOpenComEn"])); }
            set { this["zAutoOpenComEn"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool zAutoConnectServer
        {
            get { return ((bool)(this["zAutoConnectServer"])); }
            set { this["zAutoConnectServer"] = value; }
        }

        /// <summary>
        /// Defaults to "AP"; the zLocalServerIP comment describes how AP and ST modes use the local
        /// address.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("AP")]
        public string zLocalMode
        {
            get { return ((string)(this["zLocalMode"])); }
            set { this["zLocalMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string zLocalDeviceId
        {
            get { return ((string)(this["zLocalDeviceId"])); }
            set { this["zLocalDeviceId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string zDeviceId
        {
            get { return ((string)(this["zDeviceId"])); }
            set { this["zDeviceId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string devPassword
        {
            get { return ((string)(this["devPassword"])); }
            set { this["devPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string zPassword
        {
            get { return ((string)(this["zPassword"])); }
            set { this["zPassword"] = value; }
        }

        /// <summary>
        /// The default lists port, baud rate, data bits, parity and stop bits in that order,
        /// separated by commas.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("COM2,9600,8,None,1")]
        public string zMyComCfg
        {
            get { return ((string)(this["zMyComCfg"])); }
            set { this["zMyComCfg"] = value; }
        }

        /// <summary>
        /// Starts equal to zServerMode, but the two are saved independently.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Local")]
        public string zAutoServerMode
        {
            get { return ((string)(this["zAutoServerMode"])); }
            set { this["zAutoServerMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Local")]
        public string zServerMode
        {
            get { return ((string)(this["zServerMode"])); }
            set { this["zServerMode"] = value; }
        }
    }
}

namespace MasterMapper.Properties
{
    /// <summary>
    /// The type shortcuts of the DEVICE and RATEGROUP fields (see dataElement.is_valid).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("I")]
        public string element_int
        {
            get { return ((string)(this["element_int"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("I")]
        public string element_choice
        {
            get { return ((string)(this["element_choice"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("I")]
        public string element_choice_num
        {
            get { return ((string)(this["element_choice_num"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("I")]
        public string element_choice_connected
        {
            get { return ((string)(this["element_choice_connected"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("L")]
        public string element_choice_first
        {
            get { return ((string)(this["element_choice_first"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("A")]
        public string element_choice_second
        {
            get { return ((string)(this["element_choice_second"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F")]
        public string element_time
        {
            get { return ((string)(this["element_time"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("P")]
        public string element_IP
        {
            get { return ((string)(this["element_IP"])); }
        }
    }
}

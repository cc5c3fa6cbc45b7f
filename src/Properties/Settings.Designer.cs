namespace Poker_Tracker.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Path of the sound played when a level ends; empty means ringin.wav in the working directory.
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("")]
        public string BuzzerSound
        {
            get { return ((string)(this["BuzzerSound"])); }
        }
    }
}

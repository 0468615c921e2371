/*
 * Keeps the program's settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase. Each getter reads the entry named exactly like its property and casts
 * it; each setter writes back under the same name. Renaming a property therefore means changing
 * its key string in both accessors too. The defaults come from the DefaultSettingValue strings,
 * which the settings system converts to each property's type. All code reaching Settings.Default
 * shares one instance.
 */
namespace VideoGrabber.Properties
{
    /// <summary>
    /// The program's settings, user-scoped: Save() writes them to the user's config file, and the
    /// defaults are the configuration dialog's initial values.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that its values can be read and written from more
        /// than one thread. The wrapper is created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// DeviceNo defaults to 0, so a fresh user configuration selects device number 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int DeviceNo
        {
            // The indexer returns object, and the cast to int succeeds because the stored value
            // has the property's type. The default string "0" is converted to int before it is
            // stored.
            get { return ((int)(this["DeviceNo"])); }
            set { this["DeviceNo"] = value; }
        }

        /// <summary>
        /// ImgListeningPort defaults to 8081, one above TextListeningPort's 8080. Two listeners
        /// bound to the same port would conflict, so the defaults keep them apart.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"8081")]
        public int ImgListeningPort
        {
            get { return ((int)(this["ImgListeningPort"])); }
            set { this["ImgListeningPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"8080")]
        public int TextListeningPort
        {
            get { return ((int)(this["TextListeningPort"])); }
            set { this["TextListeningPort"] = value; }
        }

        /// <summary>
        /// The default ".\avi\" is a relative path, resolved against the process's current
        /// directory, not the program's folder. It ends in a separator so a file name can be
        /// appended directly.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@".\avi\")]
        public string SavePath
        {
            get { return ((string)(this["SavePath"])); }
            set { this["SavePath"] = value; }
        }

        /// <summary>
        /// VideoFrameRate and AviFrameRate are separate settings, both defaulting to 5. Changing
        /// one does not change the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"5")]
        public int VideoFrameRate
        {
            get { return ((int)(this["VideoFrameRate"])); }
            set { this["VideoFrameRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"5")]
        public int AviFrameRate
        {
            get { return ((int)(this["AviFrameRate"])); }
            set { this["AviFrameRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"MJPG")]
        public string CompressionFormat
        {
            get { return ((string)(this["CompressionFormat"])); }
            set { this["CompressionFormat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"75")]
        public int AviQuality
        {
            get { return ((int)(this["AviQuality"])); }
            set { this["AviQuality"] = value; }
        }

        /// <summary>
        /// AutoPreview, AutoSaving, AutoSending, BlackColorTextBorder and VideoInColor all default
        /// to True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool AutoPreview
        {
            get { return ((bool)(this["AutoPreview"])); }
            set { this["AutoPreview"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool AutoSaving
        {
            get { return ((bool)(this["AutoSaving"])); }
            set { this["AutoSaving"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool AutoSending
        {
            get { return ((bool)(this["AutoSending"])); }
            set { this["AutoSending"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool BlackColorTextBorder
        {
            get { return ((bool)(this["BlackColorTextBorder"])); }
            set { this["BlackColorTextBorder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool VideoInColor
        {
            get { return ((bool)(this["VideoInColor"])); }
            set { this["VideoInColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"100000")]
        public int MotionDetectionIndex
        {
            get { return ((int)(this["MotionDetectionIndex"])); }
            set { this["MotionDetectionIndex"] = value; }
        }

        /// <summary>
        /// MotionDetectionX, MotionDetectionY, MotionDetectionW and MotionDetectionH all default to
        /// 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int MotionDetectionX
        {
            get { return ((int)(this["MotionDetectionX"])); }
            set { this["MotionDetectionX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int MotionDetectionY
        {
            get { return ((int)(this["MotionDetectionY"])); }
            set { this["MotionDetectionY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int MotionDetectionW
        {
            get { return ((int)(this["MotionDetectionW"])); }
            set { this["MotionDetectionW"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int MotionDetectionH
        {
            get { return ((int)(this["MotionDetectionH"])); }
            set { this["MotionDetectionH"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1")]
        public int MotionDetectionDelayMin
        {
            get { return ((int)(this["MotionDetectionDelayMin"])); }
            set { this["MotionDetectionDelayMin"] = value; }
        }

        /// <summary>
        /// The default size of 320 by 240 matches the 240 that TxtServer starts with as its image
        /// height. That height gives a font size of 240 / 15 = 16 and room for 240 / 16 = 15 lines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"320")]
        public int VideoWidth
        {
            get { return ((int)(this["VideoWidth"])); }
            set { this["VideoWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"240")]
        public int VideoHeight
        {
            get { return ((int)(this["VideoHeight"])); }
            set { this["VideoHeight"] = value; }
        }
    }
}

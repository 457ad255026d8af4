/*
 * Keeps the main screen's location as a user-scoped Point setting behind one shared instance;
 * before anything is saved, reading it yields the "0, 0" default.
 */
using System.Configuration;
using System.Drawing;

namespace FactoryDriveRecorder.Properties
{
    /// <summary>
    /// メイン画面の表示位置（ユーザー設定）
    /// </summary>
    internal sealed class LiveScreenSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static LiveScreenSettings defaultInstance = (LiveScreenSettings)Synchronized(new LiveScreenSettings());

        public static LiveScreenSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0, 0")]
        public Point LiveScreenLocation
        {
            get { return (Point)this["LiveScreenLocation"]; }
            // The new value stays in memory until Save is called on the instance.
            set { this["LiveScreenLocation"] = value; }
        }
    }
}

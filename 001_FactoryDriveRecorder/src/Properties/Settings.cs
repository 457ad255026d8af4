using System.Configuration;

namespace FactoryDriveRecorder.Properties {
    internal sealed partial class Settings {
        /// <summary>
        /// Mono writes a setting still at its default as an empty value, and an array setting
        /// (rect0..7) changed element by element as unchanged: every value is assigned before
        /// saving, as .NET Framework does itself for values read as objects.
        /// </summary>
        public override void Save() {
            foreach (SettingsPropertyValue value in PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
            base.Save();
        }
    }
}

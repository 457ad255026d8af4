/*
 * Maps a slot number to one of eight numbered date-time overlay settings (color, position and
 * scale) on the shared Properties.Settings.Default object, so callers can treat eight fixed
 * properties like an indexed array. Each read and write pair uses the same if-else ladder, so a
 * value written with index i is the one read back with that i. Slots 0 to 6 each have their own
 * branch, and every other integer, negative or 8 and above, falls through to slot 7. Writes only
 * change the in-memory settings object, because nothing here calls Save.
 */
namespace FactoryDriveRecorder.RecorderSettings
{
    /// <summary>
    /// Has no fields and only static members, so the application-wide settings instance is the only
    /// state, and a change made here is seen at once by any other code reading
    /// Properties.Settings.Default.
    /// </summary>
    public class DateTimeCameraSettingsEditor
    {
        /// <summary>
        /// Returns the stored overlay color for slot i. For example, i = 3 returns colorDateTime3,
        /// while i = 8 and i = -1 both return colorDateTime7 because the last else has no
        /// condition. Color is a struct, so the caller gets a copy.
        /// </summary>
        public static System.Drawing.Color readColorDateTime(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.colorDateTime0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.colorDateTime1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.colorDateTime2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.colorDateTime3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.colorDateTime4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.colorDateTime5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.colorDateTime6;
            }
            else
            {
                return Properties.Settings.Default.colorDateTime7;
            }
        }

        /// <summary>
        /// Stores value in the numbered color setting picked by the same ladder as
        /// readColorDateTime. An index outside 0 to 7 is not rejected: writeColorDateTime(9, c)
        /// overwrites colorDateTime7, the slot that i = 7 also uses.
        /// </summary>
        public static void writeColorDateTime(int i,System.Drawing.Color value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.colorDateTime0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.colorDateTime1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.colorDateTime2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.colorDateTime3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.colorDateTime4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.colorDateTime5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.colorDateTime6 = value;
            }
            else
            {
                Properties.Settings.Default.colorDateTime7 = value;
            }
        }

        /// <summary>
        /// Returns the integer position for slot i exactly as stored, with no range check on either
        /// the index or the value.
        /// </summary>
        public static int readDateTimePosition(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.dateTimePosition0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.dateTimePosition1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.dateTimePosition2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.dateTimePosition3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.dateTimePosition4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.dateTimePosition5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.dateTimePosition6;
            }
            else
            {
                return Properties.Settings.Default.dateTimePosition7;
            }
        }

        /// <summary>
        /// Writes the position for slot i without validating value. Its ladder must match
        /// readDateTimePosition's, or a value written for one slot would be read back from another.
        /// </summary>
        public static void writeDateTimePosition(int i, int value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.dateTimePosition0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.dateTimePosition1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.dateTimePosition2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.dateTimePosition3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.dateTimePosition4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.dateTimePosition5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.dateTimePosition6 = value;
            }
            else
            {
                Properties.Settings.Default.dateTimePosition7 = value;
            }
        }

        /// <summary>
        /// Returns the double scale for slot i unchanged. Zero, negative or NaN values come back as
        /// stored because nothing here clamps them.
        /// </summary>
        public static double readDateTimeScale(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.dateTimeScale0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.dateTimeScale1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.dateTimeScale2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.dateTimeScale3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.dateTimeScale4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.dateTimeScale5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.dateTimeScale6;
            }
            else
            {
                return Properties.Settings.Default.dateTimeScale7;
            }
        }

        /// <summary>
        /// Sets the scale for slot i. Adding a ninth slot means a new branch before the final else
        /// here and in every other method, plus the numbered setting; otherwise index 8 keeps
        /// reading and writing slot 7.
        /// </summary>
        public static void writeDateTimeScale(int i, double value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.dateTimeScale0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.dateTimeScale1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.dateTimeScale2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.dateTimeScale3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.dateTimeScale4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.dateTimeScale5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.dateTimeScale6 = value;
            }
            else
            {
                Properties.Settings.Default.dateTimeScale7 = value;
            }
        }
    }
}

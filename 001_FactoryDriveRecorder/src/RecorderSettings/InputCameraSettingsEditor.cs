/*
 * Gives indexed access to eight numbered sets of input-overlay settings on
 * Properties.Settings.Default: a color, an integer position, a port string, an extra string and a
 * double scale per slot. Every method takes a slot number i and runs the same if-else ladder,
 * where 0 to 6 pick their own property and any other value, negative or above 7, picks slot 7.
 * Each field's read and write form a pair over the same properties, and nothing is cached here, so
 * a write shows up in the next read at once. Nothing calls Save, so writes stay in memory until
 * other code persists them.
 */
namespace FactoryDriveRecorder.RecorderSettings
{
    /// <summary>
    /// Has only static members and no fields; the shared settings instance is its only state, so
    /// calls from different parts of the program all see and change the same values.
    /// </summary>
    public class InputCameraSettingsEditor
    {

        /// <summary>
        /// Returns the color stored for slot i. For example, readColorInput(5) returns colorInput5,
        /// and readColorInput(12) returns colorInput7 because every index past 6 ends in the final
        /// else.
        /// </summary>
        public static System.Drawing.Color readColorInput(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.colorInput0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.colorInput1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.colorInput2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.colorInput3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.colorInput4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.colorInput5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.colorInput6;
            }
            else
            {
                return Properties.Settings.Default.colorInput7;
            }
        }

        /// <summary>
        /// Overwrites the color for slot i. The ladder must stay the same as readColorInput's. An
        /// index out of range still writes, landing on colorInput7 rather than failing.
        /// </summary>
        public static void writeColorInput(int i, System.Drawing.Color value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.colorInput0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.colorInput1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.colorInput2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.colorInput3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.colorInput4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.colorInput5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.colorInput6 = value;
            }
            else
            {
                Properties.Settings.Default.colorInput7 = value;
            }
        }

        /// <summary>
        /// Reads the integer position for slot i exactly as stored, with no range check on it.
        /// </summary>
        public static int readInputPosition(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.inputPosition0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.inputPosition1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.inputPosition2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.inputPosition3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.inputPosition4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.inputPosition5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.inputPosition6;
            }
            else
            {
                return Properties.Settings.Default.inputPosition7;
            }
        }

        /// <summary>
        /// Writes the position for slot i. Any int is accepted, including negatives, because the
        /// code applies no limit before storing it.
        /// </summary>
        public static void writeInputPosition(int i, int value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.inputPosition0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.inputPosition1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.inputPosition2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.inputPosition3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.inputPosition4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.inputPosition5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.inputPosition6 = value;
            }
            else
            {
                Properties.Settings.Default.inputPosition7 = value;
            }
        }

        /// <summary>
        /// Returns the port text for slot i as it was last written. No parsing or trimming is done,
        /// so an empty string or surrounding spaces come back unchanged.
        /// </summary>
        public static string readInputPort(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.inputPort0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.inputPort1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.inputPort2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.inputPort3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.inputPort4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.inputPort5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.inputPort6;
            }
            else
            {
                return Properties.Settings.Default.inputPort7;
            }
        }

        /// <summary>
        /// Stores the port text for slot i exactly as given. Because it is not trimmed, parsed or
        /// checked, whatever string is passed, including an empty one, is what the next
        /// readInputPort for that slot returns.
        /// </summary>
        public static void writeInputPort(int i, string value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.inputPort0 =value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.inputPort1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.inputPort2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.inputPort3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.inputPort4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.inputPort5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.inputPort6 = value;
            }
            else
            {
                Properties.Settings.Default.inputPort7 = value;
            }
        }


        /// <summary>
        /// Returns the extra text stored for slot i, unchanged. As with the other readers, negative
        /// indexes and those above 6 all share inputAddString7.
        /// </summary>
        public static string readInputAddString(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.inputAddString0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.inputAddString1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.inputAddString2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.inputAddString3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.inputAddString4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.inputAddString5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.inputAddString6;
            }
            else
            {
                return Properties.Settings.Default.inputAddString7;
            }
        }

        /// <summary>
        /// Sets the extra text for slot i. Writes with i = 7 and i = 8 go to the same property, so
        /// the later write replaces the earlier one.
        /// </summary>
        public static void writeInputAddString(int i, string value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.inputAddString0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.inputAddString1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.inputAddString2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.inputAddString3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.inputAddString4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.inputAddString5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.inputAddString6 = value;
            }
            else
            {
                Properties.Settings.Default.inputAddString7 = value;
            }
        }


        /// <summary>
        /// Returns the double scale for slot i. No clamping is done, so a stored 0 or negative
        /// value reaches the caller as it is.
        /// </summary>
        public static double readInputScale(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.inputScale0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.inputScale1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.inputScale2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.inputScale3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.inputScale4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.inputScale5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.inputScale6;
            }
            else
            {
                return Properties.Settings.Default.inputScale7;
            }
        }

        /// <summary>
        /// Writes the scale for slot i. Adding another slot needs a new branch before the final
        /// else in all ten methods of this class and the matching numbered settings; otherwise
        /// index 8 reuses slot 7's values.
        /// </summary>
        public static void writeInputScale(int i, double value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.inputScale0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.inputScale1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.inputScale2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.inputScale3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.inputScale4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.inputScale5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.inputScale6 = value;
            }
            else
            {
                Properties.Settings.Default.inputScale7 = value;
            }
        }
    }
}

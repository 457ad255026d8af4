/*
 * Reads and writes eight numbered sets of trigger settings on Properties.Settings.Default, each
 * set chosen by the slot index i: decimal detection point, difference and area-ratio values, a
 * trigger flag, a master image path, a collection of rectangles and a line-edge flag. Every method
 * uses one if-else ladder in which 0 to 6 have their own branch and any other i, negative or above
 * 7, goes to slot 7. readRect and writeRect add a second index, rectIndex, into the collection
 * held by the chosen slot. Nothing here validates values or calls Save, so range checks and
 * persistence are left to callers.
 */
namespace FactoryDriveRecorder.RecorderSettings
{
    /// <summary>
    /// All members are static and there are no fields; the single settings instance is the shared
    /// state, so a write from one caller is seen by every later read in the process.
    /// </summary>
    public class TriggerSettingsEditor
    {
        /// <summary>
        /// Returns the decimal detection point for slot i as stored. For example,
        /// readDetectionPoint(2) gives detectionPoint2, and readDetectionPoint(-1) gives
        /// detectionPoint7 because a negative value matches none of the equality tests.
        /// </summary>
        public static decimal readDetectionPoint(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.detectionPoint0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.detectionPoint1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.detectionPoint2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.detectionPoint3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.detectionPoint4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.detectionPoint5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.detectionPoint6;
            }
            else
            {
                return Properties.Settings.Default.detectionPoint7;
            }
        }

        /// <summary>
        /// Stores the detection point for slot i without any range check. The ladder mirrors
        /// readDetectionPoint, so a write and a read with the same i always reach the same
        /// property.
        /// </summary>
        public static void writeDetectionPoint(int i, decimal value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.detectionPoint0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.detectionPoint1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.detectionPoint2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.detectionPoint3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.detectionPoint4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.detectionPoint5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.detectionPoint6 = value;
            }
            else
            {
                Properties.Settings.Default.detectionPoint7 = value;                
            }
        }

        /// <summary>
        /// Returns the decimal detection difference for slot i, handed back unchanged from the
        /// settings object.
        /// </summary>
        public static decimal readDetectionDifference(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.detectionDifference0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.detectionDifference1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.detectionDifference2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.detectionDifference3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.detectionDifference4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.detectionDifference5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.detectionDifference6;
            }
            else
            {
                return Properties.Settings.Default.detectionDifference7;
            }


        }

        /// <summary>
        /// Writes the detection difference for slot i. Zero and negative values are stored as given
        /// because nothing here checks them.
        /// </summary>
        public static void writeDetectionDifference(int i, decimal value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.detectionDifference0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.detectionDifference1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.detectionDifference2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.detectionDifference3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.detectionDifference4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.detectionDifference5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.detectionDifference6 = value;
            }
            else
            {
                Properties.Settings.Default.detectionDifference7 = value;
            }

        }


        /// <summary>
        /// Returns the stored area ratio for slot i. The method puts no bounds on it, so any
        /// decimal that was written comes back as it is.
        /// </summary>
        public static decimal readDetectDifferenceAreaRatio(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio6;
            }
            else
            {
                return Properties.Settings.Default.detectDifferenceAreaRatio7;
            }


        }

        /// <summary>
        /// Writes the area ratio for slot i. An out-of-range i such as 10 is not rejected; it
        /// overwrites detectDifferenceAreaRatio7.
        /// </summary>
        public static void writeDetectDifferenceAreaRatio(int i, decimal value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.detectDifferenceAreaRatio6 = value;
            }
            else
            {
                Properties.Settings.Default.detectDifferenceAreaRatio7 = value;
            }

        }

        /// <summary>
        /// Returns the trigger flag for slot i. A bool has only two values, so only the index can
        /// be out of range, and any such index reads triggerSignalCamera7.
        /// </summary>
        public static bool readTriggerSignalCamera(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.triggerSignalCamera0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.triggerSignalCamera1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.triggerSignalCamera2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.triggerSignalCamera3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.triggerSignalCamera4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.triggerSignalCamera5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.triggerSignalCamera6;
            }
            else
            {
                return Properties.Settings.Default.triggerSignalCamera7;
            }
        }

        /// <summary>
        /// Sets the trigger flag for slot i. Slots 7 and above share one property, so setting the
        /// flag with i = 8 also changes what i = 7 reads.
        /// </summary>
        public static void writeTriggerSignalCamera(int i, bool value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.triggerSignalCamera0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.triggerSignalCamera1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.triggerSignalCamera2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.triggerSignalCamera3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.triggerSignalCamera4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.triggerSignalCamera5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.triggerSignalCamera6 = value;
            }
            else
            {
                Properties.Settings.Default.triggerSignalCamera7 = value;
            }

        }        

        /// <summary>
        /// Returns the master image path text for slot i. It is not checked for existence or format
        /// here, so it may be empty or name a file that is not there.
        /// </summary>
        public static string readMasterImagePath(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.masterPath0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.masterPath1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.masterPath2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.masterPath3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.masterPath4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.masterPath5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.masterPath6;
            }
            else
            {
                return Properties.Settings.Default.masterPath7;
            }
        }

        /// <summary>
        /// Stores the path text for slot i as given. Nothing normalises it or checks the file, so
        /// readMasterImagePath returns the same string.
        /// </summary>
        public static void writeMasterImagePath(int i, string value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.masterPath0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.masterPath1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.masterPath2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.masterPath3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.masterPath4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.masterPath5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.masterPath6 = value;
            }
            else
            {
                Properties.Settings.Default.masterPath7 = value;
            }
        }

        /// <summary>
        /// Picks the slot's rectangle collection with i, then indexes into it with rectIndex.
        /// rectIndex goes straight to the collection's indexer with no check, so its valid range is
        /// whatever that collection holds. Rectangle is a struct, so the caller gets a copy:
        /// changing X or Width on the result leaves the stored rectangle as it was until the copy
        /// is passed back through writeRect. For example, readRect(1, 2) returns element 2 of
        /// rect1, and readRect(9, 2) returns element 2 of rect7.
        /// </summary>
        public static System.Drawing.Rectangle readRect(int i,int rectIndex)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.rect0[rectIndex];
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.rect1[rectIndex];
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.rect2[rectIndex];
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.rect3[rectIndex];
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.rect4[rectIndex];
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.rect5[rectIndex];
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.rect6[rectIndex];
            }
            else
            {
                return Properties.Settings.Default.rect7[rectIndex];
            }
        }

        /// <summary>
        /// Replaces the element at rectIndex in the collection held by slot i. The setting property
        /// itself is not reassigned; the new Rectangle is put into the existing collection in
        /// place. A caller that edited a copy from readRect has to pass it back through here for
        /// the stored value to change. Both indexes follow the same rules as in readRect.
        /// </summary>
        public static void writeRect(int i, int rectIndex, System.Drawing.Rectangle value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.rect0[rectIndex] = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.rect1[rectIndex] = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.rect2[rectIndex] = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.rect3[rectIndex] = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.rect4[rectIndex] = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.rect5[rectIndex] = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.rect6[rectIndex] = value;
            }
            else
            {
                Properties.Settings.Default.rect7[rectIndex] = value;
            }
        }

        /// <summary>
        /// Returns the line-edge flag for slot i. Negative indexes and those above 6 all read
        /// CameraLineEdgeOn7.
        /// </summary>
        public static bool ReadCameraLineEdgeOn(int i)
        {
            if (i == 0)
            {
                return Properties.Settings.Default.CameraLineEdgeOn0;
            }
            else if (i == 1)
            {
                return Properties.Settings.Default.CameraLineEdgeOn1;
            }
            else if (i == 2)
            {
                return Properties.Settings.Default.CameraLineEdgeOn2;
            }
            else if (i == 3)
            {
                return Properties.Settings.Default.CameraLineEdgeOn3;
            }
            else if (i == 4)
            {
                return Properties.Settings.Default.CameraLineEdgeOn4;
            }
            else if (i == 5)
            {
                return Properties.Settings.Default.CameraLineEdgeOn5;
            }
            else if (i == 6)
            {
                return Properties.Settings.Default.CameraLineEdgeOn6;
            }
            else
            {
                return Properties.Settings.Default.CameraLineEdgeOn7;
            }
        }

        /// <summary>
        /// Sets the line-edge flag for slot i. A new slot would need its own branch before the
        /// final else here, as in every other method; otherwise that index writes
        /// CameraLineEdgeOn7.
        /// </summary>
        public static void WriteCameraLineEdgeOn(int i, bool value)
        {
            if (i == 0)
            {
                Properties.Settings.Default.CameraLineEdgeOn0 = value;
            }
            else if (i == 1)
            {
                Properties.Settings.Default.CameraLineEdgeOn1 = value;
            }
            else if (i == 2)
            {
                Properties.Settings.Default.CameraLineEdgeOn2 = value;
            }
            else if (i == 3)
            {
                Properties.Settings.Default.CameraLineEdgeOn3 = value;
            }
            else if (i == 4)
            {
                Properties.Settings.Default.CameraLineEdgeOn4 = value;
            }
            else if (i == 5)
            {
                Properties.Settings.Default.CameraLineEdgeOn5 = value;
            }
            else if (i == 6)
            {
                Properties.Settings.Default.CameraLineEdgeOn6 = value;
            }
            else
            {
                Properties.Settings.Default.CameraLineEdgeOn7 = value;
            }
        }

    }
}

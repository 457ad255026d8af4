namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Is returned by <see cref="INode.Visibility"/> and specifies the information about who is intended to see a certain item.
    /// </summary>
    public enum eVisibility
    {
        /// <summary>
        /// The item is intended for use by beginners.
        /// <para>
        /// Beginner means that this is a casual user who is standing in front of the camera making use of the standard operations the camera knows.
        /// </para>
        /// </summary>
        Beginner,

        /// <summary>
        /// The item is intended for use by users with a certain amount of experience.
        /// <para>
        /// The category 'expert' means that this is someone who is creating an application program using the camera.
        /// For example this could be a developer who is using a certain graphical programming environment which is
        /// connected to the camera using this camera description file.
        /// </para>
        /// </summary>
        Expert,

        /// <summary>
        /// The item is intended for use by gurus. The category 'guru' means that this is someone who is developing code which is doing
        /// low level operations to the camera (like between firmware).
        /// </summary>
        Guru,

        /// <summary>
        /// The item is not intended for any visibility level.
        /// <para>
        /// By setting 'Visibility' to 'Invisible' one can mark some items in the camera description file when one thinks they are made public by
        /// mistake (e.g. by miss-typing the 'Visibility' attribute in the camera description file making it visible for 'Guru'). When this happens it
        /// is sure that no host code based on this camera description file could use this items (unless they do it on purpose).
        /// </para>
        /// </summary>
        Invisible,

        /// <summary>
        /// The visibility of the item is undefined.
        /// </summary>
        UndefinedVisibility = 99
    }
}

namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Specifies whether this item is visible, or not.
    /// </summary>
    public enum eYesNoAlternaitve
    {
        /// <summary>
        /// This item must not be displayed.
        /// </summary>
        No,

        /// <summary>
        /// This item can be displayed if needed.
        /// </summary>
        Yes,

        /// <summary>
        /// It is not defined if this item must not be displayed.
        /// </summary>
        UndefinedYesNo
    }
}

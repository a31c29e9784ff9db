namespace AutoMate.ActionPlugin
{
    /// <summary>
    /// Where a column goes relative to a reference column, or at an index.
    /// </summary>
    public enum RelativePosition
    {
        /// <summary>
        /// Before the reference column.
        /// </summary>
        Before,

        /// <summary>
        /// After the reference column.
        /// </summary>
        After,

        /// <summary>
        /// At a column index.
        /// </summary>
        Index
    }
}

namespace AddinCommonLibrary
{
    /// <summary>
    /// コマンドを表す数値
    /// </summary>
    public enum WATCHCOMMAND
    {
        /// <summary>
        /// Values are implicit, TRANSLATE 0 and LOOKUP 1, so reordering changes them.
        /// </summary>
        TRANSLATE,
        LOOKUP,
    }
}

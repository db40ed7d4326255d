using System.Windows.Forms;


namespace SolviDex
{
    /// <summary>
    /// Values are explicit, so the numbers stay fixed even if members are reordered.
    /// </summary>
    public enum UILANGUAGETYPE
    {
        UILANGUAGE_LANGUAGE_ONLY = 0,
        UILANGUAGE_LANGUAGE_FROM = 1,
        UILANGUAGE_LANGUAGE_TO = 2
    }

    public enum UILANGUAGESHORTCUT
    {
        /// <summary>
        /// Shortcut off is 0, matching false.
        /// </summary>
        UILANGUAGE_SHORTCUT_FALSE = 0,
        UILANGUAGE_SHORTCUT_TRUE = 1
    }

}

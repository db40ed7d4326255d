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
        UILANGUAGE_LANGUAGE_TO = 2,
        // Other names that the parts use for the same values.
        UILT_ALL = UILANGUAGE_LANGUAGE_ONLY,
        UILANGUAGETYPE_SOURCE = UILANGUAGE_LANGUAGE_FROM,
        UL_SOURCE = UILANGUAGE_LANGUAGE_FROM,
        UILANGUAGETYPE_TARGET = UILANGUAGE_LANGUAGE_TO,
        UL_TARGET = UILANGUAGE_LANGUAGE_TO
    }

    public enum UILANGUAGESHORTCUT
    {
        /// <summary>
        /// Shortcut off is 0, matching false.
        /// </summary>
        UILANGUAGE_SHORTCUT_FALSE = 0,
        UILANGUAGE_SHORTCUT_TRUE = 1,
        // Other names that the parts use for the same values.
        UILANGUAGESHORTCUT_FULL_WORD_REQUESTED = UILANGUAGE_SHORTCUT_FALSE,
        UL_NORMALANDSHORTCUT = UILANGUAGE_SHORTCUT_FALSE,
        UILS_NATIVE = UILANGUAGE_SHORTCUT_FALSE,
        UILANGUAGESHORTCUT_SHORTCUT_REQUESTED = UILANGUAGE_SHORTCUT_TRUE,
        UL_SHORTCUT = UILANGUAGE_SHORTCUT_TRUE
    }

    /// <summary>
    /// Whether the pair lists include pairs served by another engine. The two names are the same
    /// request, as the WinForms and WPF pair menus spell it.
    /// </summary>
    public enum ALLOWCROSSENGINE
    {
        ALLOWCROSSENGINE_CROSS_IS_RELATED = 1,
        ACE_ALLOW = ALLOWCROSSENGINE_CROSS_IS_RELATED
    }

    /// <summary>
    /// Dictionary used by the lookup panel.
    /// </summary>
    public enum LOOKUPMODETYPE
    {
        VIC_DB_NONE = 0,
        VIC_DB_EWDIC = 1,
        VIC_DB_QUICK = 2
    }

}

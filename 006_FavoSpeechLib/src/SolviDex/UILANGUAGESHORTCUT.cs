namespace SolviDex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Embedded COM type matched to the type library by GUID and name; member order fixes values 0
    /// and 1.
    /// </summary>
    [TypeIdentifier("d96cfafd-423d-4842-bde8-52f61b81ff77", "SolviDex.UILANGUAGESHORTCUT")]
    public enum UILANGUAGESHORTCUT
    {
        UILANGUAGE_SHORTCUT_FALSE,
        UILANGUAGE_SHORTCUT_TRUE
    }
}

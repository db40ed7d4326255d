namespace SolviDex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Matched to the COM type by GUID and name, so values 0, 1 and 2 must keep this order.
    /// </summary>
    [TypeIdentifier("d96cfafd-423d-4842-bde8-52f61b81ff77", "SolviDex.UILANGUAGETYPE")]
    public enum UILANGUAGETYPE
    {
        UILANGUAGE_LANGUAGE_ONLY,
        UILANGUAGE_LANGUAGE_FROM,
        UILANGUAGE_LANGUAGE_TO
    }
}

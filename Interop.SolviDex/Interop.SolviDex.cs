/*
 * Declares a COM dual interface, found by its GUID, whose six methods exchange strings as BSTRs
 * and can be called through the vtable or through IDispatch by DispId.
 */
namespace SolviDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime obtains this interface by QueryInterface on the GUID, and declaration order sets
    /// the vtable slots, so members must not be reordered.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("33013D4F-50DE-416F-A327-38F910A3CE33")]
    public interface IXlateHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetEnginePair([In, MarshalAs(UnmanagedType.BStr)] string bstrPair);
        /// <summary>
        /// The interop marshaler converts the returned BSTR to a managed string and frees it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SyncTranslate([In, MarshalAs(UnmanagedType.BStr)] string bstrSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void EditCommonPreferences();
        /// <summary>
        /// The raw 32-bit result is not marshaled as bool, so callers interpret it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        int IsEngineAvailable([In, MarshalAs(UnmanagedType.BStr)] string bstrPair);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEngineName([In, MarshalAs(UnmanagedType.BStr)] string bstrPair);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SyncTranslateForWord([In, MarshalAs(UnmanagedType.BStr)] string bstrSrc);
    }
}

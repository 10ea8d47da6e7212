/*
 * Adds a COM interface on IPinInterface_910 under a separate GUID, redeclaring SetId with dispatch
 * ID 2 and an int signature.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3E4946F9-1784-409E-AD96-9B82EA5FD5B8")]
    public interface IPinInterface_912 : IPinInterface_910
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

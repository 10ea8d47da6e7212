/*
 * Derives from IPinInterface_923 as a COM-imported interface, redeclaring SetId with the same int
 * parameter, int return and dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A0E88012-31CA-41EA-A7E2-FB85ACA5E54A")]
    public interface IPinInterface_930 : IPinInterface_923
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

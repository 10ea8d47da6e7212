/*
 * COM-imported interface deriving from IPinInterface_1400, redeclaring SetId with one int input,
 * an int result and dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B5177B4C-F8FD-4185-97DD-05B951B66209")]
    public interface IPinInterface_1500 : IPinInterface_1400
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * COM-imported interface extending IPinInterface_1700; SetId is repeated with dispatch ID 2, an
 * int parameter and an int return.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("87C5D079-05BE-4C3D-9FB6-A60070FFAFCC"), ComImport]
    public interface IPinInterface_1701 : IPinInterface_1700
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

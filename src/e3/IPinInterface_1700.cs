/*
 * COM interface layered on IPinInterface_1520 with its own GUID; redeclared SetId hides the base
 * member and keeps dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E18ACFC8-03F1-4869-99E1-EE9198A07D16"), ComImport]
    public interface IPinInterface_1700 : IPinInterface_1520
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

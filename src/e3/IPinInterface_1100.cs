/*
 * Adds a COM interface layer on IPinInterface_1023, redeclaring SetId with the same int signature
 * and dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("CC37C6D1-EF1E-44D6-8DD1-2B44775C287D"), ComImport]
    public interface IPinInterface_1100 : IPinInterface_1023
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

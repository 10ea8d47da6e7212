/*
 * COM interface over IPinInterface_1713 that redeclares SetId at dispatch ID 2, passing an int in
 * and returning an int.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("54C9A7CD-1ADA-48A7-BDC4-ABCB1D16634D"), ComImport]
    public interface IPinInterface_1800 : IPinInterface_1713
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * COM-imported interface extending IPinInterface_1000; it redeclares SetId at dispatch ID 2,
 * taking and returning an int.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7E20F3CA-8139-4630-942F-960258104E28"), ComImport]
    public interface IPinInterface_1010 : IPinInterface_1000
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * Derives from IPinInterface_1701 under a new GUID, declaring SetId again at dispatch ID 2 with no
 * managed implementation.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A41F1DC4-B245-43B8-AD7D-996085524CAA"), ComImport]
    public interface IPinInterface_1713 : IPinInterface_1701
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

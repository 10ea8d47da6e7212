/*
 * Extends IPinInterface_1111 under a distinct GUID; SetId reappears here with dispatch ID 2,
 * taking an int and returning one.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("AEECDBC3-2EF8-4951-9041-64AE29A65998"), ComImport]
    public interface IPinInterface_1130 : IPinInterface_1111
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * COM-imported interface deriving from IPinInterface_1100; SetId is declared again with dispatch
 * ID 2 and no managed body.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A42FA2F4-15BC-4591-9084-81DEBAA064D7"), ComImport]
    public interface IPinInterface_1111 : IPinInterface_1100
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * COM interface extending IPinInterface_912; SetId is declared again at dispatch ID 2, and the COM
 * object provides its body.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C6FC0E81-7BDE-425E-83D6-D38B72B189EB")]
    public interface IPinInterface_923 : IPinInterface_912
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * Extends IPinInterface_1500 as a COM interface; SetId is declared anew here, keeping dispatch ID
 * 2 and its int signature.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("24BDD809-40DC-4F70-A805-68DFB3F19780")]
    public interface IPinInterface_1520 : IPinInterface_1500
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

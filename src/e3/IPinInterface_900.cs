/*
 * Extends IPinInterface_850 as a COM interface with its own GUID; SetId is redeclared, keeping
 * dispatch ID 2 unchanged.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0756F26A-2B00-47AE-BBC2-104B6F3AF357"), ComImport]
    public interface IPinInterface_900 : IPinInterface_850
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

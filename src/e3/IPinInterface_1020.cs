/*
 * Extends IPinInterface_1010 as a COM interface with its own GUID, redeclaring SetId so it keeps
 * dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("51E8AC0F-5EE9-42DD-A16C-FF0CBF008593"), ComImport]
    public interface IPinInterface_1020 : IPinInterface_1010
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

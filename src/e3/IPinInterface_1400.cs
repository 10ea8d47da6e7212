/*
 * COM interface on top of IPinInterface_1130 that redeclares SetId, whose body the COM object
 * supplies, at dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("BB0CB5A5-2472-418C-AD3D-F46B5027B78C"), ComImport]
    public interface IPinInterface_1400 : IPinInterface_1130
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

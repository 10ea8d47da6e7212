/*
 * COM interface over IPinInterface_1020; its SetId declaration hides the inherited one in C# while
 * keeping dispatch ID 2.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9F9708A1-C3D8-41D4-B955-9C91C7219DE8"), ComImport]
    public interface IPinInterface_1023 : IPinInterface_1020
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

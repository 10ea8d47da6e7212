/*
 * Root COM interface of the IPinInterface chain here, declaring SetId at dispatch ID 2 with int
 * input and result.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0D8C18BA-8C50-4A7E-A871-F147CC55F4ED"), ComImport]
    public interface IPinInterface_850
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

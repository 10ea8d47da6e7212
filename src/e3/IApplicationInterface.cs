/*
 * Declares the host application's COM interface, extending its base interface with message
 * posting; the GUID and dispatch number must match the host's registration.
 */
using System;

namespace e3
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3F511F3C-6C7E-4400-B6FD-22925DB28A00")]
    public interface IApplicationInterface : IApplicationInterface_1801
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        int PutMessage(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string text,
            [System.Runtime.InteropServices.In]int item = 0);
    }
}

using System;

namespace e3
{
    /// <summary>
    /// COM interop view of the host application's coclass; what the running object table holds
    /// for each running instance.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("519C0F77-D34E-4E3E-92E3-CBB61B630A64")]
    public interface e3Application : IApplicationInterface
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        object GetProcessProperty(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string what);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        int BringToForeground();
    }
}

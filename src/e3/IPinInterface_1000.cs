namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This extends 930. The GUID is this version's own.
    /// </summary>
    [Guid("2CD4586A-6ECC-47DB-B4D7-4C8887F19B66"), ComImport]
    public interface IPinInterface_1000 : IPinInterface_930
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

/*
 * COM-imported interface deriving from IPinInterface_900; its SetId hides the inherited
 * declaration yet shares dispatch ID 2 and signature.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7FAF319E-21BD-4AFE-9FFD-D7C0822EC9A0")]
    public interface IPinInterface_910 : IPinInterface_900
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
    }
}

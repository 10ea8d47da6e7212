/*
 * COM view of the open project. Its getters read values and id lists for the whole project. Each
 * Create...Object method returns an object that stands on no item until its SetId is given an id
 * from those lists.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The open project. Its Create...Object methods give the objects that SetId then moves
    /// to the items of the project.
    /// </summary>
    [Guid("6F41847B-EA73-4750-8CC2-61DA53B1A0D7"), ComImport]
    public interface IJobInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int GetId();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        string GetName();
        /// <summary>
        /// When the measure is INCH, the export multiplies lengths by 25.4, as
        /// InchProjectMultipliesTheLengthBy25_4 checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        string GetMeasure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        int GetAllConnectionIds(ref object ids, [In] int flags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int GetCableIds(ref object ids);
        /// <summary>
        /// Returns the global id string of an item, which the export writes into a column of each
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        string GetGidOfId([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        IConnectionInterface CreateConnectionObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        IPinInterface CreatePinObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        IComponentInterface CreateComponentObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        IDeviceInterface CreateDeviceObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        IModuleInterface CreateModuleObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        ISymbolInterface CreateSymbolObject();
    }
}

/*
 * Declares the COM view through which the report reads both pins and cable cores; SetId first
 * moves the object onto an item, and every getter then reports on that item.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The pin interface the report uses, for pins and for wires (cores) alike; it extends 1800,
    /// the newest version of the chain, and declares only the members the report calls.
    /// </summary>
    [Guid("71A680E5-33A7-4ABF-97E4-B0CA19DA4BF0"), ComImport]
    public interface IPinInterface : IPinInterface_1800
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int GetId();
        /// <summary>
        /// In E3Host's Pin this returns the id for a pin or core, else 0, after which the getters
        /// yield empty strings or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        string GetName();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        double GetLength();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        string GetCrossSectionDescription();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int GetColour();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        string GetAttributeValue([In] string name);
        /// <summary>
        /// which picks the end element whose n attribute equals it; a missing end gives an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        string GetEndAttributeValue([In] int which, [In] string name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        int GetEndPinId([In] int which, [In] int flags);
        /// <summary>
        /// Fills comp with the owning cable's component and name with the core's name; returns 1
        /// only on a core.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int GetWireType(ref object comp, ref object name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        int GetConnectionType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        string GetSignalName();
    }
}

/*
 * COM view of a device or cable: SetId positions the object, and for a cable GetPinIds lists its
 * cores, so one interface serves both kinds.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A device of the project; a cable is a device whose pins are its cores.
    /// </summary>
    [Guid("AB45FBE0-3F9D-43A0-A15F-233AFA8576A8"), ComImport]
    public interface IDeviceInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int GetId();
        /// <summary>
        /// In E3Host, a pin or core id moves the object to the device or cable that owns it, and an
        /// unknown id gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        string GetName();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        string GetAssignment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        string GetLocation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        string GetComponentName();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        string GetComponentAttributeValue([In] string name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        string GetAttributeValue([In] string name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        int GetPinIds(ref object ids);
        /// <summary>
        /// Counts the attribute entries at end "which" over every core of a cable, and gives 0 when
        /// the object stands on nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int GetEndAttributeCount([In] int which);
    }
}

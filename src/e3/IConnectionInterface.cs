/*
 * COM view of one connection: an object from CreateConnectionObject stands on nothing until SetId
 * moves it onto a connection, and the getters then read that connection.
 */
namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A connection of the project; its first two pin ids are its ends.
    /// </summary>
    [Guid("1EF119DE-DE80-4A84-A8B5-1FB9FA00DD90"), ComImport]
    public interface IConnectionInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int GetId();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int SetId([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        string GetName();
        /// <summary>
        /// Fills ids with an array whose element 0 is null and whose ids start at 1, or with null
        /// when there are none, and returns the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        int GetPinIds(ref object ids);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        int GetCoreIds(ref object ids);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int GetCoreCount();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        int IsValid();
    }
}

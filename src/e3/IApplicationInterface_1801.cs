/*
 * COM view of the host application: CreateJobObject gives the open project, GetBuild and
 * GetConfigurationDatabase give strings that the report reads, and PutWarning and PutInfo write a
 * line to the host's message window. Strings cross as BSTRs, and each member is reached through
 * the interface GUID and its dispatch id, so both must match the host's own.
 */
using System;

namespace e3
{
    /// <summary>
    /// COM interop view of the host application's versioned base interface; only the members that
    /// the report calls are declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A9E01C6B-33ED-4935-A2E7-55FDDFE01CA3")]
    public interface IApplicationInterface_1801
    {
        /// <summary>
        /// Returns the job that reads the open project; in E3Host.Application, that job's GetId is
        /// 0 when no project is open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        IJobInterface CreateJobObject();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetBuild();

        /// <summary>
        /// In the tests this is a "Data Source=" path to a SQLite file, which the OleDb replacement
        /// opens unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConfigurationDatabase();

        /// <summary>
        /// E3Host.Application prints "Warning: " plus the text as one line and returns 0, ignoring
        /// flags and item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        int PutWarning(
            [System.Runtime.InteropServices.In]int flags,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string text,
            [System.Runtime.InteropServices.In]int item);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        int PutInfo(
            [System.Runtime.InteropServices.In]int flags,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string text,
            [System.Runtime.InteropServices.In]int item);
    }
}

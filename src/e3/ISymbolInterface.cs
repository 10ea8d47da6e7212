namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A symbol of the project; the report creates and holds it but calls no member.
    /// </summary>
    [Guid("5E149644-3D15-463D-BF78-274AB428264E"), ComImport]
    public interface ISymbolInterface
    {
    }
}

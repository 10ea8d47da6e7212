namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A module of the project; the report creates and holds it but calls no member.
    /// </summary>
    [Guid("82FBE7C8-4694-492D-B57B-2EB06D509870"), ComImport]
    public interface IModuleInterface
    {
    }
}

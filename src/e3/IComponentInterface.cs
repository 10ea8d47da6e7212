namespace e3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A component of the project; the report creates and holds it but calls no member.
    /// </summary>
    [Guid("50C55F8F-6EE3-4AC6-998F-59371F83970B"), ComImport]
    public interface IComponentInterface
    {
    }
}

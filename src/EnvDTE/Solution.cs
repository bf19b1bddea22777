namespace EnvDTE
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("26F6CC4B-7A48-4E4D-8AF5-9E960232E05F"), TypeIdentifier]
    public interface Solution
    {
        [DispId(0x13)] Properties Properties { [DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x1c)] string FullName { [DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("4CC8CCF5-A926-4646-B17F-B4940CAED472"), TypeIdentifier, DefaultMember("Item")]
    public interface Properties
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Property Item([In, MarshalAs(UnmanagedType.Struct)] object index);
    }

    /// <summary>
    /// Value is a VARIANT; declared dynamic, as the compiler embeds object-typed members, so it can
    /// be assigned to a typed variable.
    /// </summary>
    [ComImport, Guid("7B988E06-2581-485E-9322-04881E0600D0"), TypeIdentifier, DefaultMember("Value")]
    public interface Property
    {
        [DispId(0)] dynamic Value { [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}

namespace EnvDTE
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0BEAB46B-4C07-4F94-A8D7-1626020E4E53"), TypeIdentifier]
    public interface Window
    {
        [DispId(0x80)] Document Document { [DispId(0x80)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Selection is an IDispatch object; declared dynamic, as the compiler embeds it, so it can be
    /// assigned to a TextSelection.
    /// </summary>
    [ComImport, Guid("63EB5C39-CA8F-498E-9A66-6DD4A27AC95B"), TypeIdentifier]
    public interface Document
    {
        [DispId(0x67)] string FullName { [DispId(0x67)]
        [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x83)] dynamic Selection { [DispId(0x83)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    [ComImport, Guid("CB218890-1382-472B-9118-782700C88115"), TypeIdentifier]
    public interface TextDocument
    {
    }

    /// <summary>
    /// Extend true grows the selection instead of moving the caret; Count is in words.
    /// </summary>
    [ComImport, Guid("1FA0E135-399A-4D2C-A4FE-D21E2480F921"), TypeIdentifier, DefaultMember("Text")]
    public interface TextSelection
    {
        [DispId(0x34)]
        void WordLeft([In, Optional] bool Extend, [In, Optional, DefaultParameterValue(1)] int Count);

        [DispId(0x35)]
        void WordRight([In, Optional] bool Extend, [In, Optional, DefaultParameterValue(1)] int Count);

        [DispId(0)] string Text { [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("D5DBE57B-C074-4E95-B015-ABEEAA391693"), TypeIdentifier]
    public interface ItemOperations
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Window OpenFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("{00000000-0000-0000-0000-000000000000}")] string ViewKind);
    }
}

/*
 * Declares, for embedding, the EnvDTE80 event sources for key presses in text documents and for
 * code model changes. Events2 adds their getters to EnvDTE.Events. Each returned object inherits
 * an interface of .NET events that ComEventInterface ties to a dispatch source interface, whose
 * DispIds select the callbacks.
 */
namespace EnvDTE80
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// DTE2.Events returns this interface at run time; both event sources take an optional filter,
    /// null for all.
    /// </summary>
    [ComImport, Guid("BED31E8C-F845-4397-AF13-6B82A6996C0D"), TypeIdentifier]
    public interface Events2 : EnvDTE.Events
    {
        /// <summary>
        /// DispIds 0x192 and 0x193 select these getters on the dispatch interface, so they must
        /// keep these values.
        /// </summary>
        [DispId(0x192)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextDocumentKeyPressEvents get_TextDocumentKeyPressEvents([In, Optional, MarshalAs(UnmanagedType.Interface)] EnvDTE.TextDocument TextDocument);

        [DispId(0x193)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CodeModelEvents get_CodeModelEvents([In, Optional, MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Reserved);
    }

    [ComImport, Guid("66ADC510-0CA2-475D-A343-57192BCE38BF"), TypeIdentifier]
    public interface CodeModelEvents : _dispCodeModelEvents_Event
    {
    }

    [ComImport, Guid("4B57C85E-5100-4CAF-9301-4544B85C7945"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface _dispTextDocumentKeyPressEvents
    {
        /// <summary>
        /// CancelKeypress is passed by reference; a handler sets it to stop the key from being
        /// typed.
        /// </summary>
        [PreserveSig, DispId(1)]
        void BeforeKeyPress([MarshalAs(UnmanagedType.BStr)] string Keypress, [MarshalAs(UnmanagedType.Interface)] EnvDTE.TextSelection Selection, bool InStatementCompletion, ref bool CancelKeypress);
        /// <summary>
        /// AfterKeyPress has no cancel flag, because the key has already been handled.
        /// </summary>
        [PreserveSig, DispId(2)]
        void AfterKeyPress([MarshalAs(UnmanagedType.BStr)] string Keypress, [MarshalAs(UnmanagedType.Interface)] EnvDTE.TextSelection Selection, bool InStatementCompletion);
    }

    [ComEventInterface(typeof(EnvDTE80._dispTextDocumentKeyPressEvents), typeof(EnvDTE80._dispTextDocumentKeyPressEvents)), TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispTextDocumentKeyPressEvents_Event")]
    public interface _dispTextDocumentKeyPressEvents_Event
    {
        event _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler BeforeKeyPress;

        event _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler AfterKeyPress;
    }

    [ComImport, Guid("505B7600-8FCC-487C-9E4F-C7FD0B5FB690"), TypeIdentifier]
    public interface TextDocumentKeyPressEvents : _dispTextDocumentKeyPressEvents_Event
    {
    }
}

/*
 * Delegate types for key-press events from a text document, each receiving the key as a BSTR, the
 * current selection and an in-statement-completion flag.
 */
namespace EnvDTE80
{
    using System.Runtime.InteropServices;

    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler")]
    public delegate void _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler([MarshalAs(UnmanagedType.BStr)] string Keypress, [MarshalAs(UnmanagedType.Interface)] EnvDTE.TextSelection Selection, bool InStatementCompletion);

    /// <summary>
    /// CancelKeypress is passed by ref, so a value the handler assigns goes back to the caller; the
    /// after-key delegate has no such out value.
    /// </summary>
    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler")]
    public delegate void _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler([MarshalAs(UnmanagedType.BStr)] string Keypress, [MarshalAs(UnmanagedType.Interface)] EnvDTE.TextSelection Selection, bool InStatementCompletion, ref bool CancelKeypress);
}

/*
 * Declares the embedded COM interop types for the host's command bars. The bar collection's
 * default member returns a CommandBar, whose Controls lead to the control interfaces declared
 * beside CommandBar. The empty interfaces serve only as base types, matched by their GUIDs.
 */
namespace Microsoft.VisualStudio.CommandBars
{
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base interfaces of the command bar types; no member of theirs is called.
    /// </summary>
    [ComImport, Guid("19165052-5025-47F1-A7CD-B4E428E1A348"), TypeIdentifier]
    public interface _IVsMsoDispObj
    {
    }

    [ComImport, Guid("618736E0-3C3D-11CF-810C-00AA00389B71"), TypeIdentifier]
    public interface IAccessible
    {
    }

    [ComImport, Guid("5ACEB159-4442-4C84-8099-80FD11FD2CA2"), TypeIdentifier]
    public interface _IVsMsoOleAccDispObj : IAccessible
    {
    }

    /// <summary>
    /// The default indexer finds a bar by its name, e.g. "Code Window".
    /// </summary>
    [ComImport, Guid("83D31B2E-9990-4275-AE39-77D1FB5BBCD9"), TypeIdentifier]
    public interface _CommandBars : _IVsMsoDispObj, IEnumerable
    {
        [DispId(0)]
        CommandBar this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Shares the GUID of _CommandBars and adds no member, so Ide.CodeWindowMenu can cast to it and
    /// still reach the indexer.
    /// </summary>
    [ComImport, Guid("83D31B2E-9990-4275-AE39-77D1FB5BBCD9"), TypeIdentifier]
    public interface CommandBars : _CommandBars
    {
    }

    /// <summary>
    /// The enum is matched through its TypeIdentifier name and passed as its integer, so each value
    /// must equal the host's number.
    /// </summary>
    [TypeIdentifier("1cba492e-7263-47bb-87fe-639000619b15", "Microsoft.VisualStudio.CommandBars.MsoControlType")]
    public enum MsoControlType
    {
        msoControlButton = 1,
        msoControlPopup = 10
    }

    [TypeIdentifier("1cba492e-7263-47bb-87fe-639000619b15", "Microsoft.VisualStudio.CommandBars.MsoButtonStyle")]
    public enum MsoButtonStyle
    {
        msoButtonWrapCaption = 14
    }
}

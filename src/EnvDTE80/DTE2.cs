/*
 * Declares the IDE automation root as an embedded COM interop interface with only the members this
 * program calls: command bars, item operations, the active document, the solution, events and
 * command execution. Each DispId must match the host's type library, and a getter repeats its
 * property's id.
 */
namespace EnvDTE80
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, TypeIdentifier, DefaultMember("Name")]
    [Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
    public interface DTE2 : EnvDTE._DTE
    {
        /// <summary>
        /// Typed as object and marshaled as IDispatch, so callers must cast it to the command-bar
        /// interface they need.
        /// </summary>
        [DispId(0x6c)] object CommandBars {
            [DispId(0x6c)]
            [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0xe9)] EnvDTE.ItemOperations ItemOperations {
            [DispId(0xe9)]
            [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xdd)] EnvDTE.Document ActiveDocument {
            [DispId(0xdd)]
            [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xd1)] EnvDTE.Solution Solution { [DispId(0xd1)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x6f)] EnvDTE.Events Events { [DispId(0x6f)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// CommandArgs defaults to an empty string, so callers may pass only the command name.
        /// </summary>
        [DispId(0xde)]
        void ExecuteCommand([MarshalAs(UnmanagedType.BStr), In] string CommandName, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string CommandArgs);
    }
}

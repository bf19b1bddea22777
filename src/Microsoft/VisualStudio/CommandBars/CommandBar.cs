/*
 * Declares command-bar automation types as embedded COM interop interfaces, exposing only the
 * members this program calls. A CommandBar gives its Controls collection. Items are found by index
 * or added with Add, which returns a CommandBarControl whose caption, enabled state, group
 * separator and style can be set. A CommandBarPopup is a control with its own Controls collection,
 * so menus can nest by calling Add on a popup's collection.
 */
namespace Microsoft.VisualStudio.CommandBars
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, Guid("D27B4DFE-351C-4AD4-9211-F49BEC19106D"), TypeIdentifier]
    public interface CommandBar : _IVsMsoOleAccDispObj, IAccessible
    {
        /// <summary>
        /// DispIds are scoped per interface, so this id can also be used by
        /// CommandBarControl.Caption without a clash.
        /// </summary>
        [DispId(0x60040003)]
        CommandBarControls Controls { [DispId(0x60040003)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("9F0A2735-2303-4E7B-82A9-21101530B842"), TypeIdentifier]
    public interface CommandBarControls : _IVsMsoDispObj, IEnumerable
    {
        /// <summary>
        /// The default member finds a control by its caption, e.g. "Rename...".
        /// </summary>
        [DispId(0)]
        CommandBarControl this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Every argument is optional and marshaled as a VARIANT, so callers may omit any of them
        /// or pass numbers, strings or booleans as the host accepts.
        /// </summary>
        [DispId(0x60030000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl Add([MarshalAs(UnmanagedType.Struct), Optional, In] object Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Id, [MarshalAs(UnmanagedType.Struct), In, Optional] object Parameter, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Before, [MarshalAs(UnmanagedType.Struct), Optional, In] object Temporary);
    }

    [ComImport, Guid("43FD5911-7BAC-4BDC-AB6C-2DE65B5C0233"), TypeIdentifier]
    public interface CommandBarControl : _IVsMsoOleAccDispObj, IAccessible
    {
         /// <summary>
         /// Setting this to true starts a new group at this control.
         /// </summary>
         bool BeginGroup {
            [DispId(0x60040000)]
            get;
            [DispId(0x60040000)]
            [param: In]
            set; }

        [DispId(0x60040003)] string Caption { [DispId(0x60040003)]
        [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60040003)]
        [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x6004000a)] bool Enabled { [DispId(0x6004000a)]
        get; [DispId(0x6004000a)]
        [param: In] set; }

        /// <summary>
        /// A button's property (DispId of CommandBarButton.Style), set here on the control the
        /// popup's Add returns.
        /// </summary>
        [DispId(0x6005000a)] MsoButtonStyle Style { [DispId(0x6005000a)]
        get; [DispId(0x6005000a)]
        [param: In] set; }
    }

    [ComImport, TypeIdentifier]
    [Guid("AAD0C7E1-12EB-4271-9538-2C91B460012B")]
    public interface CommandBarPopup : CommandBarControl, _IVsMsoOleAccDispObj, IAccessible
    {
        /// <summary>
        /// The new keyword redeclares Caption with the inherited DispId, so a popup reference
        /// reaches the same dispatch member as the base control.
        /// </summary>
        [DispId(0x60040003)]
        new string Caption { [DispId(0x60040003)]
        [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60040003)]
        [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A popup's Controls has its own DispId, separate from CommandBar.Controls, and its Add is
        /// the one that creates nested items.
        /// </summary>
        [DispId(0x60050001)]
        CommandBarControls Controls { [DispId(0x60050001)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

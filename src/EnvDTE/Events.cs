/*
 * Declares, for embedding, the EnvDTE types through which handlers hear of window activation and
 * command-bar clicks. Events.get_WindowEvents hands out a WindowEvents object; its inherited
 * WindowActivated event is tied by ComEventInterface to the dispatch source interface
 * _dispWindowEvents, and CommandBarEvents ties Click to _dispCommandBarControlEvents the same way.
 * TypeIdentifier makes each type equivalent to the interop type with the same identity, so the
 * Guids, names and DispIds must match the type library.
 */
namespace EnvDTE
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// get_CommandBarEvents is not declared: the extension reaches it by name through reflection.
    /// </summary>
    [ComImport, Guid("134170F8-93B1-42DD-9F89-A2AC7010BA07"), TypeIdentifier]
    public interface Events
    {
        /// <summary>
        /// With no window given, the returned source reports the activation of every window.
        /// </summary>
        [DispId(0x130)]
        [return: MarshalAs(UnmanagedType.Interface)]
        WindowEvents get_WindowEvents([In, Optional, MarshalAs(UnmanagedType.Interface)] Window WindowFilter);
    }

    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispCommandBarControlEvents_ClickEventHandler")]
    public delegate void _dispCommandBarControlEvents_ClickEventHandler([MarshalAs(UnmanagedType.IDispatch)] object CommandBarControl, ref bool Handled, ref bool CancelDefault);

    [ComImport, Guid("987FB893-F96D-11D0-BBBB-00A0C90F2744"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface _dispCommandBarControlEvents
    {
        /// <summary>
        /// Handled and CancelDefault are passed by reference, so a handler's settings reach the
        /// caller.
        /// </summary>
        [PreserveSig, DispId(1)]
        void Click([MarshalAs(UnmanagedType.IDispatch)] object CommandBarControl, ref bool Handled, ref bool CancelDefault);
    }

    [ComEventInterface(typeof(_dispCommandBarControlEvents), typeof(_dispCommandBarControlEvents)), TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispCommandBarControlEvents_Event")]
    public interface _dispCommandBarControlEvents_Event
    {
        event _dispCommandBarControlEvents_ClickEventHandler Click;
    }

    [ComImport, Guid("9E66FE98-A1C6-421D-8C0C-6DA4E652E770"), TypeIdentifier]
    public interface CommandBarEvents : _dispCommandBarControlEvents_Event
    {
    }

    /// <summary>
    /// The parameters follow WindowActivated on the source interface: first the window that got
    /// focus, then the one that lost it.
    /// </summary>
    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispWindowEvents_WindowActivatedEventHandler")]
    public delegate void _dispWindowEvents_WindowActivatedEventHandler([MarshalAs(UnmanagedType.Interface)] Window GotFocus, [MarshalAs(UnmanagedType.Interface)] Window LostFocus);

    /// <summary>
    /// Only WindowActivated is declared; its DispId 3 must stay as in the source interface.
    /// </summary>
    [ComImport, Guid("0D3A23A9-67BB-11D2-97C1-00C04FB6C6FF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface _dispWindowEvents
    {
        [PreserveSig, DispId(3)]
        void WindowActivated([MarshalAs(UnmanagedType.Interface)] Window GotFocus, [MarshalAs(UnmanagedType.Interface)] Window LostFocus);
    }

    [ComEventInterface(typeof(_dispWindowEvents), typeof(_dispWindowEvents)), TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispWindowEvents_Event")]
    public interface _dispWindowEvents_Event
    {
        event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;
    }

    [ComImport, Guid("0D3A23A8-67BB-11D2-97C1-00C04FB6C6FF"), TypeIdentifier]
    public interface WindowEvents : _dispWindowEvents_Event
    {
    }
}

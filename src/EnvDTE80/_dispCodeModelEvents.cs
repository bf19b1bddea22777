/*
 * Declares the code-model event source as embedded COM interop types. The dispinterface lists the
 * three callbacks the source invokes by DispId. The _Event interface turns each callback into a
 * .NET event, and each delegate has the same parameters and marshaling as its callback. Handlers
 * are added through the _Event events, and ComEventInterface connects them to the source.
 */
namespace EnvDTE80
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispCodeModelEvents_ElementAddedEventHandler")]
    public delegate void _dispCodeModelEvents_ElementAddedEventHandler([MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element);

    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispCodeModelEvents_ElementChangedEventHandler")]
    public delegate void _dispCodeModelEvents_ElementChangedEventHandler([MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element, vsCMChangeKind Change);

    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispCodeModelEvents_ElementDeletedEventHandler")]
    public delegate void _dispCodeModelEvents_ElementDeletedEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Parent, [MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element);

    [ComImport, Guid("4EA8090E-D289-4D56-98CD-C48DD2853B2E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface _dispCodeModelEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature as declared, so no HRESULT rewriting is applied to these
        /// void callbacks.
        /// </summary>
        [PreserveSig, DispId(1)]
        void ElementAdded([MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element);
        [PreserveSig, DispId(2)]
        void ElementChanged([MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element, vsCMChangeKind Change);
        /// <summary>
        /// Parent arrives as a bare IDispatch object, so a handler must inspect or cast it before
        /// use.
        /// </summary>
        [PreserveSig, DispId(4)]
        void ElementDeleted([MarshalAs(UnmanagedType.IDispatch)] object Parent, [MarshalAs(UnmanagedType.Interface)] EnvDTE.CodeElement Element);
    }

    /// <summary>
    /// ComEventInterface names the source interface and the provider type, letting the runtime wire
    /// add and remove to the COM event source.
    /// </summary>
    [ComEventInterface(typeof(EnvDTE80._dispCodeModelEvents), typeof(EnvDTE80._dispCodeModelEvents)), TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80._dispCodeModelEvents_Event")]
    public interface _dispCodeModelEvents_Event
    {
        event _dispCodeModelEvents_ElementAddedEventHandler ElementAdded;

        event _dispCodeModelEvents_ElementChangedEventHandler ElementChanged;

        event _dispCodeModelEvents_ElementDeletedEventHandler ElementDeleted;
    }

}

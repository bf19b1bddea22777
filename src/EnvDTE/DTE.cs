namespace EnvDTE
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Embedded interop type: EnvDTE80.DTE2 declares every member this extension calls.
    /// </summary>
    [ComImport, Guid("04A72314-32E9-48E2-9B87-A63603454F3E"), TypeIdentifier]
    public interface _DTE
    {
    }

    /// <summary>
    /// The coclass interface shares the Guid of _DTE; GetService(typeof(DTE)) returns the automation
    /// object.
    /// </summary>
    [ComImport, Guid("04A72314-32E9-48E2-9B87-A63603454F3E"), TypeIdentifier]
    public interface DTE : _DTE
    {
    }
}

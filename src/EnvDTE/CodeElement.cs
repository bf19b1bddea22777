namespace EnvDTE
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Empty: handlers cast to EnvDTE80.CodeElement2, which declares the members they read.
    /// </summary>
    [ComImport, Guid("0CFBC2B6-0D4E-11D3-8997-00C04F688DDE"), TypeIdentifier, DefaultMember("Name")]
    public interface CodeElement
    {
    }

    /// <summary>
    /// Parent is an IDispatch object; declared dynamic, as the compiler embeds it, so it can be
    /// assigned to a CodeElement2.
    /// </summary>
    [ComImport, Guid("0CFBC2B5-0D4E-11D3-8997-00C04F688DDE"), TypeIdentifier]
    public interface CodeElements
    {
        [DispId(2)] dynamic Parent { [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE.vsCMElement")]
    public enum vsCMElement
    {
        vsCMElementClass = 1,
        vsCMElementFunction = 2,
        vsCMElementVariable = 3,
        vsCMElementInterface = 8,
        vsCMElementEnum = 10,
        vsCMElementStruct = 11,
        vsCMElementTypeDef = 26,
        vsCMElementMacro = 29
    }
}

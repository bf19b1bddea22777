/*
 * Declares the code-model element interface as an embedded COM interop type, exposing only its
 * parent collection, its kind and a read-write name.
 */
namespace EnvDTE80
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F03DCCE8-233B-43D7-A66B-A66EFC1F85C3"), TypeIdentifier, DefaultMember("Name")]
    public interface CodeElement2 : EnvDTE.CodeElement
    {
        [DispId(2)] EnvDTE.CodeElements Collection { [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)] EnvDTE.vsCMElement Kind { [DispId(5)] get; }

        /// <summary>
        /// DispId 0 is the dispatch default value and matches DefaultMember("Name"), so the
        /// element's default value is its name.
        /// </summary>
        [DispId(0)] string Name { [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)]
        [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}

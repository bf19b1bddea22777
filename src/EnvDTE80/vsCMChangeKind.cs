/*
 * Enumerates the kinds of change reported by the code-model ElementChanged event.
 */
namespace EnvDTE80
{
    using System;
    using System.Runtime.InteropServices;

    [TypeIdentifier("1a31287a-4d7d-413e-8e32-3b374931bd89", "EnvDTE80.vsCMChangeKind")]
    [Guid("81DD2950-B7E7-4D51-BFD7-11B086738F6E")]
    public enum vsCMChangeKind
    {
        /// <summary>
        /// Each value is a distinct single bit, from 1 to 0x20 (32), so a change value can be
        /// tested against a kind with bitwise AND.
        /// </summary>
        vsCMChangeKindRename = 1,
        vsCMChangeKindUnknown = 2,
        vsCMChangeKindSignatureChange = 4,
        vsCMChangeKindTypeRefChange = 8,
        vsCMChangeKindBaseChange = 0x10,
        vsCMChangeKindArgumentChange = 0x20
    }
}

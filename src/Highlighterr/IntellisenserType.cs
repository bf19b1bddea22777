/*
 * Identifier categories with implicit values, so Something is 0.
 */
using System;

namespace Highlighterr
{
    public enum IntellisenserType
    {
        Something,
        Function,
        Type,
        Typedef,
        Enum,
        Macro,
        Undefined,
    }
}

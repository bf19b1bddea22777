using System;


namespace Highlighterr
{
    /// <summary>
    /// Colour categories; None is the default value and marks text left uncoloured.
    /// </summary>
    enum SLIntellisenserType
    {
        None,
        Keyword,
        SpecialKeyword,
        Type,   // just normal type
        Enum,
        Function,
        Comment, // comment or multiline comment
    };
}

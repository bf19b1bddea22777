/*
 * Classifies C/C++ editor text by scanning each requested span one character at a time. The scan
 * tracks line comments, block comments and quoted literals, and cuts the remaining text into
 * identifier runs. Each run is looked up in the Intellisenser passed to the constructor, and a
 * match becomes a ClassificationSpan whose type depends on the kind of item found. Whether a span
 * begins inside a block comment is asked of the editor's own C++ colorer, which is reached by
 * reflection through the buffer's property bag. This lets scanning start in the middle of a
 * comment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System.Reflection;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text.Tagging;

namespace Highlighterr
{
    internal class Highlighterr : IClassifier
    {
        /// <summary>
        /// Classification types fetched once in the constructor. The switch in
        /// GetClassificationSpans maps each Intellisenser result kind onto one of them, and any
        /// kind it does not list falls back to the Something type.
        /// </summary>
        private IClassificationType _ClassificationSomething = null;
        private IClassificationType _ClassificationFunction = null;
        private IClassificationType _ClassificationType = null;
        private IClassificationType _ClassificationTypedef = null;
        private IClassificationType _ClassificationEnum = null;
        private IClassificationType _ClassificationMacro = null;

        private Intellisenser _Intellisenser = null;
        private ITextBuffer _TextBuffer = null;

        /// <summary>
        /// Reflection handles for the editor's C++ colorer. The type is resolved once in the
        /// constructor and stays null if its assembly cannot be loaded. The instance and method are
        /// filled in lazily by GetMultilineCommentStatus.
        /// </summary>
        private Type _CppColorerType = null;
        private object _CppColorer = null;
        private MethodInfo _CppColorMethod = null;

        // Disable "The event ... is never used"
        #pragma warning disable 67
        public event EventHandler<ClassificationChangedEventArgs> ClassificationChanged;
        #pragma warning restore 67

        /// <summary>
        /// Looks up the registered classification types by name; each name must match a
        /// ClassificationTypeDefinition exported in Intellisenser.cs.
        /// </summary>
        internal Highlighterr(IClassificationTypeRegistryService registry, Intellisenser intelli, ITextBuffer buffer)
        {
            _ClassificationSomething = registry.GetClassificationType("HighlighterrSomething");
            _ClassificationType = registry.GetClassificationType("HighlighterrType");
            _ClassificationTypedef = registry.GetClassificationType("HighlighterrTypedef");
            _ClassificationFunction = registry.GetClassificationType("HighlighterrFunction");
            _ClassificationEnum = registry.GetClassificationType("HighlighterrEnum");
            _ClassificationMacro = registry.GetClassificationType("HighlighterrMacro");

            // Type.GetType returns null rather than throwing when the assembly-qualified name
            // cannot be resolved, which turns off block-comment detection at the start of a span.
            _CppColorerType = Type.GetType("Microsoft.VisualC.CppColorer, Microsoft.VisualC.Editor.Implementation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");

            _Intellisenser = intelli;
            _TextBuffer = buffer;
        }

        /// <summary>
        /// Determines if the line number has multi-line comment state
        /// </summary>
        /// <param name="lineNumber">Line in buffer to test</param>
        /// <returns>True if the line starts with multi-line comment state</returns>
        private bool GetMultilineCommentStatus(int lineNumber)
        {
            bool MultiLineCommentAtStartOfLine = false;

            // The colorer is fetched from the buffer properties once, then reused; until it is
            // found, or when its assembly is absent, the method reports false.
            if (_CppColorer == null && _CppColorerType != null && _TextBuffer.Properties.TryGetProperty(_CppColorerType, out _CppColorer))
            {
                // GetMethod returns null if the colorer has no public method of that name; the
                // null check below then skips the call, and every line is treated as outside a
                // comment.
                _CppColorMethod = _CppColorerType.GetMethod("GetColorStateAtStartOfLine");
            }

            if (_CppColorMethod != null)
            {
                // The line number is boxed as the only argument. A null result leaves the answer
                // false.
                object result = _CppColorMethod.Invoke(_CppColorer, new object[] { lineNumber });
                if (result != null)
                {
                    int finalResult = (int)result;
                    MultiLineCommentAtStartOfLine = finalResult != 0; // 0 indicates not in multi-line comment
                }
            }

            return MultiLineCommentAtStartOfLine;
        }

        /// <summary>
        /// Scans the span's text once, left to right. For each char it first updates the comment
        /// and string state, then, outside comments and strings, tracks identifier runs using the
        /// Intellisenser's per-char table. A run ends at the first non-identifier char or at the
        /// span's last char, and its text is looked up. A token cut by the span's edges is looked
        /// up as the partial text inside the span.
        /// </summary>
        public IList<ClassificationSpan> GetClassificationSpans(SnapshotSpan span)
        {
            var result = new List<ClassificationSpan>();

            // Without an Intellisenser there is nothing to look names up in, so no spans are
            // produced.
            if (_Intellisenser == null)
            {
                return result;
            }

            string buffer = span.GetText();
            bool inToken = false;
            bool lastInToken = false;
            int tokenStart = 0;

            bool inComment = false; // "//" is a one line comment
            bool preComment = false; // "/" is dangerous
            bool multiLineCommentLineWasStarted = GetMultilineCommentStatus(span.Snapshot.GetLineNumberFromPosition(span.Start.Position));
            bool preMultiLineCommentEnd = false; // "*" is dangerous

            bool inString = false; // remain in string until quote mark (") is seen
            char stringEndQuote = '"';

            for (int i = 0; i < buffer.Length; i++)
            {
                char c = buffer[i];

                lastInToken = inToken;
                inToken = false;

                if (c == '/' && !inString)
                {
                    // Inside a block comment "//" starts nothing.
                    if (preComment && !multiLineCommentLineWasStarted)
                    {
                        inComment = true;
                    }
                    preComment = true;

                    if (preMultiLineCommentEnd)
                    {
                        preMultiLineCommentEnd = false;
                        multiLineCommentLineWasStarted = false; // Line wasn't started, it was terminated
                        // The closing '/' cannot also start a "/*" or "//".
                        preComment = false;
                    }
                }
                else
                {
                    if (c == '*' && !inString)
                    {
                        if (multiLineCommentLineWasStarted)
                        {
                            preMultiLineCommentEnd = true;
                        }
                        else if (preComment && !inComment)
                        {
                            multiLineCommentLineWasStarted = true;
                        }
                    }
                    else
                    {
                        preMultiLineCommentEnd = false;

                        // Quotes open or close literals only outside comments. The closing char
                        // must equal the opening one, so a double quote inside single quotes does
                        // not end the literal.
                        if (!multiLineCommentLineWasStarted && !inComment)
                        {
                            if (inString)
                            {
                                if (c == stringEndQuote)
                                {
                                    inString = false;
                                }
                            }
                            else
                            {
                                if (c == '"')
                                {
                                    inString = true;
                                    stringEndQuote = c;
                                }

                                if (c == '\'')
                                {
                                    inString = true;
                                    stringEndQuote = c;
                                }
                            }
                        }
                    }

                    preComment = false;
                }

                // Some simple singleline comment detection
                if (c == '\r' || c == '\n')
                {
                    // A line break ends a "//" comment and any half-seen '/'. The block-comment
                    // flag is kept across lines within the span.
                    preComment = false;
                    inComment = false;
                }

                // Ignore chars in single line comments; the quote that opens a string still ends
                // the token before it.
                if (!inComment && !multiLineCommentLineWasStarted && (!inString || lastInToken))
                {
                    bool lastChar = (i + 1 == buffer.Length);

                    // Chars at or above 256 fall outside the lookup table and leave inToken false,
                    // so they end any token.
                    if (c < 256)
                    {
                        inToken = _Intellisenser.IsIdentifierChar[c];
                    }

                    if (inToken && !lastInToken)
                    {
                        tokenStart = i;
                    }
                    // A token is closed either on the first char after it or, when it runs to the
                    // end of the span, on its own last char. Example: for the span text "int x",
                    // the space at i=3 closes "int" with tokenLen 3-0=3. "x" at i=4 is the last
                    // char, so tokenLen 4-4=0 is raised to 1.
                    if (lastInToken || (inToken && lastChar))
                    { // End or last char, so check token found
                        if (!inToken || lastChar)
                        {
                            int tokenLen = i - tokenStart;
                            if (lastChar && inToken)
                            {
                                tokenLen++;
                            }
                            var s = buffer.Substring(tokenStart, tokenLen);
                            // Find returns null for names the Intellisenser does not know, and
                            // those produce no span.
                            var typeFound = _Intellisenser.Find(s);
                            if (typeFound != null)
                            {
                                IClassificationType classificationType;
                                switch (typeFound.Type)
                                {
                                    case IntellisenserType.Function:
                                        classificationType = _ClassificationFunction;
                                        break;
                                    case IntellisenserType.Type:
                                        classificationType = _ClassificationType;
                                        break;
                                    case IntellisenserType.Typedef:
                                        classificationType = _ClassificationTypedef;
                                        break;
                                    case IntellisenserType.Enum:
                                        classificationType = _ClassificationEnum;
                                        break;
                                    case IntellisenserType.Macro:
                                        classificationType = _ClassificationMacro;
                                        break;
                                    // Kinds not listed above get the Something type.
                                    default:
                                        classificationType = _ClassificationSomething;
                                        break;
                                }

                                // tokenStart is an offset within the span's text, so span.Start is
                                // added to place the classification in the snapshot.
                                var cs = new ClassificationSpan(new SnapshotSpan(span.Snapshot, new Span(span.Start + tokenStart, tokenLen)), classificationType);
                                result.Add(cs);
                            }
                        }
                    }
                }   
            }

            return result;
        }
    }
}

/*
 * Classifies shader source for the editor one line at a time, marking keywords, types, enums,
 * functions and comments. GetClassificationSpans walks the requested lines. For each line,
 * GetClassificationsForLine scans the characters, tracks strings, line comments and block
 * comments, and looks up identifiers in the shared language dictionary and in this file's user
 * type table. Block comments that span lines depend on SLLineHelper's cached end-of-line states.
 * TextBuffer_Changed shifts those states for inserted or deleted lines and recomputes them, then
 * raises ClassificationChanged so the editor asks again for the affected range.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using System;
using System.Collections.Generic;

namespace Highlighterr
{
    #region SLTypeClassifier

    internal class SLHighlighterr : IClassifier
    {
        #region Variables

        string _FilePath;
        ITextBuffer _TextBuffer;
        /// <summary>
        /// Language dictionary shared with other buffers of the same language; this class only
        /// reads it, apart from GetFileData.
        /// </summary>
        SLDictionary _SLDictionary;
        /// <summary>
        /// Fetched by file path in the constructor, so the user types and line states below belong
        /// to that path rather than to this instance.
        /// </summary>
        SLFileData _FileData;
        SLUserTypeDictionary _UserTypeDictionary;
        SLLineHelper _LineHelper;

        // Nice wayof describing the differently styled type within the File
        // For SomeStruct *Something = new SomeStruct();
        // SomeStruct would be Type
        // *Something would be SomeSomething
        IClassificationType _ClassificationSomething;
        IClassificationType _ClassificationKeyword;
        IClassificationType _ClassificationType;
        IClassificationType _ClassificationEnum;
        IClassificationType _ClassificationFunction;
        IClassificationType _ClassificationComment;

        #endregion //Variables


        #region Classification Changed

        /// <summary>
        /// Raised only from TextBuffer_Changed, with the span from the first edited line to the
        /// last line whose cached state was revisited.
        /// </summary>
        public event EventHandler<ClassificationChangedEventArgs> ClassificationChanged;

        #endregion //Classification Changed


        #region Ctor / Dtor

        public SLHighlighterr(
            IClassificationTypeRegistryService registry, 
            SLDictionary dict, 
            ITextBuffer buffer)
        {
            // Store stuff
            _SLDictionary = dict;
            // Kept so the finalizer can unsubscribe and remove the property again.
            _TextBuffer = buffer;

            // Add to events
            _TextBuffer.Changed += TextBuffer_Changed;

            // The path is read once here, so the file data is not fetched again if the buffer's
            // file name later changes.
            _FilePath = _TextBuffer.GetBufferFileName();
            _FileData = dict.GetFileData(_FilePath);
            _UserTypeDictionary = _FileData.UserTypeDict;
            _LineHelper = _FileData.LineHelper;
            
            // Each lookup is by registered name and happens once per classifier; a null result
            // makes AddClassification drop spans of that kind.
            _ClassificationSomething = registry.GetClassificationType("HighlighterrSomething");
            _ClassificationKeyword = registry.GetClassificationType("Keyword");
            _ClassificationType = registry.GetClassificationType("HighlighterrType");
            _ClassificationEnum = registry.GetClassificationType("HighlighterrEnum");
            _ClassificationFunction = registry.GetClassificationType("HighlighterrFunction");
            _ClassificationComment= registry.GetClassificationType("Comment");
        }


        /// <summary>
        /// Undoes the constructor's event subscription and removes this classifier from the
        /// buffer's property bag, keyed by type as the provider stored it.
        /// </summary>
        ~SLHighlighterr()
        {
            if (null != _TextBuffer)
            {
                _TextBuffer.Changed -= TextBuffer_Changed;
                _TextBuffer.Properties.RemoveProperty(typeof(SLHighlighterr));
                _TextBuffer = null;
            }
        }


        void TextBuffer_Changed(object sender, TextContentChangedEventArgs e)
        {
            // With no changes there is nothing to shift or refresh, and no event is raised.
            if (e.Changes.Count > 0)
            {
                // Initially we need to see where the first change occurred
                int startLine = e.Before.GetLineNumberFromPosition(e.Changes[0].OldPosition);
                int endLine = 0;
                foreach (ITextChange change in e.Changes)
                {
                    int actualStartLine = e.After.GetLineNumberFromPosition(change.NewPosition);

                    // If we've deleted lines, we need to remove these lines
                    if (change.LineCountDelta < 0)
                    {
                        _LineHelper.DeleteLines(actualStartLine, actualStartLine + -change.LineCountDelta);
                    }
                    else if (change.LineCountDelta > 0)
                    {
                        _LineHelper.InsertLines(actualStartLine, actualStartLine + change.LineCountDelta);
                    }

                    // Overwritten on every pass, so after the loop it holds the line where the
                    // last change ends.
                    endLine = e.After.GetLineNumberFromPosition(change.NewEnd);
                }

                // Recalculate the state from the first changed line, to the end of the last changed line
                int startPos = e.After.GetLineFromLineNumber(startLine).Start;
                // The span runs from the start of the first changed line to the end of the last
                // one. RefreshState recomputes those lines, keeps going past them while the end
                // states still differ from the cache, and returns the last line it rewrote.
                int length = e.After.GetLineFromLineNumber(endLine).End - startPos;
                SnapshotSpan span = new SnapshotSpan(e.After, startPos, length);
                int endChangedLine = _LineHelper.RefreshState(span);

                // At this point, we can change the spans because the states are all updated
                int endChangedPos = e.After.GetLineFromLineNumber(endChangedLine).End - startPos;
                SnapshotSpan changedSpan = new SnapshotSpan(e.After, startPos, endChangedPos);
                ClassificationChangedEventArgs newArgs = new ClassificationChangedEventArgs(changedSpan);
                if (null != ClassificationChanged)
                    ClassificationChanged(this, newArgs);
            }
        }

        #endregion //Ctor / Dtor


        #region Classification Parsing

        public IList<ClassificationSpan> GetClassificationSpans(SnapshotSpan span)
        {
            List <ClassificationSpan> list = new List<ClassificationSpan>();
            
            // Fills the cached line states from the whole snapshot on the first call for this
            // file's data; later calls return at once, and edits keep the cache current through
            // TextBuffer_Changed.
            _LineHelper.InitLines(span.Snapshot);
            int startLine = span.Snapshot.GetLineNumberFromPosition(span.Start.Position);
            int endLine = span.IsEmpty ? startLine - 1 : span.Snapshot.GetLineNumberFromPosition(span.End.Position - 1);
            int curLine = startLine;
            if (startLine <= endLine)
            {
                do
                {
                    ITextSnapshotLine line = span.Snapshot.GetLineFromLineNumber(curLine);
                    if(null != line)
                    {
                        // The extent includes the line break, so the scanner sees '\r' or '\n' and
                        // can close a // comment there.
                        list.AddRange(GetClassificationsForLine(line.ExtentIncludingLineBreak, curLine));
                    }
                    ++curLine;
                } while (curLine <= endLine);
            }

            return list;
        }

        /// <summary>
        /// Scans one line left to right in a single pass and returns spans in the order found. It
        /// starts inside a block comment when the previous line's cached state is Comment.
        /// </summary>
        public List<ClassificationSpan> GetClassificationsForLine(SnapshotSpan lineSpan, int lineNumber)
        {
            List<ClassificationSpan> list = new List<ClassificationSpan>();

            // An empty extent, as for an empty last line, yields no spans.
            if (lineSpan.Length > 0)
            {
                // Get the state at the start of the line
                SLIntellisenserType state = _LineHelper.GetStateAtStartOfLine(lineNumber);

                string lineText = lineSpan.GetText();
                int pos = lineSpan.Start.Position;
                ITextSnapshot snapshot = lineSpan.Snapshot;

                // Last finished word on this line; it starts empty on each line, so 'struct' at
                // the end of one line does not mark the first word of the next.
                string prevWord = string.Empty;

                bool isIdentifierChar = false;
                bool prevIsIdentifierChar = false;
                // Index within lineText where the current identifier run began.
                int currIdentifierStart = 0;

                bool inString = false;
                // Quote that opened the current literal; only the same character closes it, so a '
                // inside "..." does not end the string.
                char quoteType = '"';

                bool startedLineComment = false;
                int lineCommentStart = 0;
                int commentStart = 0;

                bool isComment = state == SLIntellisenserType.Comment;


                bool checkForLineComment = false;


                char prevChar = '\0';
                for (int i = 0; i < lineText.Length; ++i)
                {
                    char curChar = lineText[i];
                    int absPos = (pos + i);

                    // Character code used to index the 256-entry identifier table.
                    int curCode = curChar;

                    // Go through all the text looking for identifiers
                    // A word must start with a non-identifier, and end with a delimiter
                    prevIsIdentifierChar = isIdentifierChar;
                    // Reset on each step, so an identifier run does not carry over while the word
                    // logic below is skipped inside comments and strings.
                    isIdentifierChar = false;

                    // Line comments
                    if (curChar == '/' && !inString)
                    {
                        // Inside a block comment "//" starts nothing.
                        if (checkForLineComment && !isComment)
                        {
                            startedLineComment = true;
                            // lineCommentStart points at the first '/' of "//".
                            lineCommentStart = i - 1;
                        }

                        // After a // comment has started, later slashes start nothing; otherwise
                        // this '/' arms the check for the next character.
                        checkForLineComment = !startedLineComment;

                        // Check if a multiline comment just ended
                        if (prevChar == '*')
                        {
                            if (isComment)
                            {
                                isComment = false;
                                int length = i - commentStart;
                                int commentPos = absPos - length;
                                AddClassification(snapshot, commentPos, length + 1, SLIntellisenserType.Comment, list);
                                // The closing '/' cannot also start a "/*" or "//".
                                checkForLineComment = false;
                            }
                        }
                    }
                    else
                    {
                        if (curChar == '*' && !inString)
                        {
                            if (checkForLineComment && !startedLineComment && !isComment)
                            {
                                isComment = true;
                                commentStart = i - 1;
                                // The opening '*' cannot also end the comment as "*/".
                                curChar = '\0';
                            }
                        }
                        else if (!isComment && !startedLineComment)
                        {
                            // Quote tracking runs only outside comments, so quotes inside a
                            // comment body do not open a string.
                            if (inString)
                            {
                                if (curChar == quoteType)
                                    inString = false;
                            }
                            else if (curChar == '"')
                            {
                                inString = true;
                                quoteType = curChar;
                            }
                            else if (curChar == '\'')
                            {
                                inString = true;
                                quoteType = curChar;
                            }
                        }
                        // Any character other than '/' disarms the check, so "/ *" or "/x" starts
                        // nothing.
                        checkForLineComment = false;
                    }

                    // Line comments must end with a line break
                    if (curChar == '\r' || curChar == '\n')
                    {
                        if (startedLineComment)
                        {
                            // Example: in "x // hi\r\n" the second '/' is at i = 3, so
                            // lineCommentStart is 2. The '\r' at i = 7 then gives a span of length
                            // 5 covering "// hi".
                            int length = i - lineCommentStart;
                            AddClassification(snapshot, pos + lineCommentStart, length, SLIntellisenserType.Comment, list);
                        }

                        checkForLineComment = false;
                        // After the break, the rest of the extent lies outside the comment.
                        startedLineComment = false;
                    }


                    // Words are only looked up outside comments and string literals; the quote that
                    // opens a literal still ends the word before it.
                    if (!startedLineComment && !isComment && (!inString || prevIsIdentifierChar))
                    {
                        // Lets a word that touches the end of the extent be closed here, since no
                        // delimiter follows it.
                        bool endOfLine = ((i + 1) == lineText.Length);

                        // Characters with codes of 256 and above stay non-identifier and so act as
                        // delimiters.
                        if (curCode < 256)
                        {
                            isIdentifierChar = _SLDictionary.IsIdentifierChar[curCode];
                        }

                        if (isIdentifierChar && !prevIsIdentifierChar)
                        {
                            currIdentifierStart = i;
                        }
                        // A word is finished when an identifier run meets a delimiter, or when the
                        // line ends inside the run. Example: in "ab c" the space at i = 2 closes
                        // "ab" with length 2, and 'c' at the last index both starts and closes a
                        // word of length 1.
                        if (prevIsIdentifierChar || (isIdentifierChar && endOfLine))
                        {
                            if (!isIdentifierChar || endOfLine)
                            {
                                int length = i - currIdentifierStart;
                                // At the end of the line an identifier character is still part of
                                // the word, so it is included; a line break is not.
                                if (endOfLine && isIdentifierChar)
                                    ++length;
                                string curWord = lineText.Substring(currIdentifierStart, length);

                                SLIntellisenserItem item = null;
                                // Exact-case match against the language dictionary is tried first.
                                _SLDictionary.TryGetValue(curWord, out item);

                                // Also do check that's case-insensitive
                                if (null == item)
                                {
                                    string checkWord = curWord.ToLower();
                                    _SLDictionary.TryGetValue(checkWord, out item);
                                    // A lower-cased match counts only for keywords, so a
                                    // differently cased type or function name stays unhighlighted
                                    // unless it is a user type.
                                    if (item != null && item.Type != SLIntellisenserType.Keyword && item.Type != SLIntellisenserType.SpecialKeyword)
                                    {
                                        item = null;
                                    }
                                }

                                if (null == item)
                                {
                                    // Example: in "struct Light {" the word Light follows struct,
                                    // so it is recorded as a Type for this file. The lookup below
                                    // then finds it, and it is highlighted here and on lines
                                    // scanned later.
                                    if (prevWord == "struct" || prevWord == "class")
                                    {
                                        _UserTypeDictionary.TryAdd(curWord, SLIntellisenserType.Type);
                                    }

                                    _UserTypeDictionary.TryGetValue(curWord, out item);
                                }

                                if (null != item)
                                {
                                    AddClassification(
                                        snapshot,
                                        pos + currIdentifierStart,
                                        length,
                                        item.Type,
                                        list);
                                }

                                // Only finished words update prevWord, so punctuation between two
                                // words does not clear it.
                                prevWord = curWord;
                            }
                        }
                    }

                    prevChar = curChar;
                }

                // Do final commenting; a "//" comment on a last line without a line break ends here
                if (startedLineComment)
                {
                    // The span runs from the "//" to the end of the extent.
                    AddClassification(snapshot, pos + lineCommentStart, lineText.Length - lineCommentStart, SLIntellisenserType.Comment, list);
                }

                // A block comment still open at the line's end is highlighted from its opening, or
                // from the line start if the line began inside it, through the end of the extent
                // including the break.
                if (isComment)
                {
                    int length = lineText.Length - commentStart;
                    AddClassification(snapshot, pos + commentStart, length, SLIntellisenserType.Comment, list);
                }

            }
            return list;
        }

        
        IClassificationType GetClassificationType(SLIntellisenserType t)
        {
            IClassificationType classificationType = null;

            // SpecialKeyword shares the Type classification rather than Keyword; any other value,
            // such as None, maps to null.
            switch(t)
            {
                case SLIntellisenserType.Keyword: classificationType = _ClassificationKeyword; break;
                case SLIntellisenserType.SpecialKeyword: classificationType = _ClassificationType; break;
                case SLIntellisenserType.Type: classificationType = _ClassificationType; break;
                case SLIntellisenserType.Enum: classificationType = _ClassificationEnum; break;
                case SLIntellisenserType.Function: classificationType = _ClassificationFunction; break;
                case SLIntellisenserType.Comment: classificationType = _ClassificationComment; break;
            }

            return classificationType;
        }


        void AddClassification(ITextSnapshot snapshot,
            int position,
            int length,
            SLIntellisenserType type,
            List<ClassificationSpan> list)
        {
            IClassificationType classification = GetClassificationType(type);
            // Null classifications are skipped, so unmapped types and failed registry lookups
            // produce no span.
            if (null != classification)
            {
                list.Add(
                    new ClassificationSpan(
                        new SnapshotSpan(
                            snapshot,
                            position,
                            length),
                        classification));
            }
        }

        #endregion //Classification Parsing
    }

    #endregion //SLTypeClassifier
}

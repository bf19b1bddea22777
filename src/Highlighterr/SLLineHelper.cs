using Microsoft.VisualStudio.Text;
using System.Collections.Generic;

namespace Highlighterr
{
    /// <summary>
    /// Keeps, per line, whether that line ends inside a block comment, so colouring can start
    /// mid-file without rescanning from the top.
    /// </summary>
    class SLLineHelper
    {
        List<SLIntellisenserType> _LineEndStates = new List<SLIntellisenserType>();


        /// <summary>
        /// Init'es the line states based on a text snapshot
        /// THis is only done once
        /// </summary>
        private bool _Inited = false;

        /// <summary>
        /// Runs only once per instance; after that the list is kept in step by InsertLines,
        /// DeleteLines and RefreshState.
        /// </summary>
        public void InitLines(ITextSnapshot snapshot)
        {
            if (_Inited)
                return;
            _Inited = true;

            // Initially, we need to go through the entire file
            // to determine the states of each of the lines
            _LineEndStates.Capacity = snapshot.LineCount + 1;
            foreach (ITextSnapshotLine line in snapshot.Lines)
            {
                // Lines are added in order, so each line reads the end state of the one just
                // appended before it.
                _LineEndStates.Add(GetStateAtEndOfLine(line.LineNumber, line.GetText()));
            }
        }


        /// <summary>
        /// Line 0, and any line past the stored list, starts outside a comment.
        /// </summary>
        public SLIntellisenserType GetStateAtStartOfLine(int line)
        {
            SLIntellisenserType state = SLIntellisenserType.None;

            int index = line - 1;
            if (index >= 0 && index < _LineEndStates.Count)
            {
                state = _LineEndStates[index];
            }

            return state;
        }

        public SLIntellisenserType GetStateAtEndOfLine(int line, string lineText)
        {
            // Get the state at the end of the previous line
            SLIntellisenserType state = GetStateAtStartOfLine(line);
            char lastChar = '\0';

            for (int i = 0; i < lineText.Length; i++)
            {
                char ch = lineText[i];

                // Check stop conditions; a character that ends or starts a comment is not reused
                // for the next pair, and after "//" nothing on the line counts
                if (lastChar == '*' && ch == '/')
                {
                    if (state == SLIntellisenserType.Comment)
                    {
                        state = SLIntellisenserType.None;
                        ch = '\0';
                    }
                }
                else if (lastChar == '/' && ch == '*')
                {
                    if (state == SLIntellisenserType.None)
                    {
                        state = SLIntellisenserType.Comment;
                        ch = '\0';
                    }
                }
                else if (lastChar == '/' && ch == '/' && state == SLIntellisenserType.None)
                {
                    break;
                }

                lastChar = ch;
            }

            return state;
        }



        /// <summary>
        /// New lines start as None; RefreshState must run afterwards to fill in their real states.
        /// </summary>
        public void InsertLines(int startLine, int endLine)
        {
            int count = endLine - startLine;
            for(int i = 0; i < count; i++)
            {
                // Inserting at the same index each time shifts earlier inserts down, giving count
                // entries at startLine.
                _LineEndStates.Insert(startLine, SLIntellisenserType.None);
            }
        }

        public void DeleteLines(int startLine, int endLine)
        {
            int count = endLine - startLine;
            _LineEndStates.RemoveRange(startLine, count);
        }

        public int RefreshState(SnapshotSpan span)
        {
            // Let's track what the state is and go down until 
            // the state matches one we already have
            SLIntellisenserType state = SLIntellisenserType.None;
            ITextSnapshotLine startLine = span.Start.GetContainingLine();
            int i = startLine.LineNumber;
            int endLine = span.End.GetContainingLine().LineNumber;
            if (i >= 0)
            {
                state = GetStateAtStartOfLine(i);
            }

            bool continueLooping = true;
            // Lines inside the span are always rescanned; later lines only while the state keeps
            // changing.
            while (i <= endLine || (i < _LineEndStates.Count && continueLooping))
            {
                string text = span.Snapshot.GetLineFromLineNumber(i).GetText();
                state = GetStateAtEndOfLine(i, text);
                SLIntellisenserType previousState = _LineEndStates[i];

                // The state hasn't changed, we can stop checking stuff
                continueLooping = (state != previousState);
                _LineEndStates[i] = state;
                ++i;
            }

            // Return the last line that was changed
            return i - 1;
        }
    }


}

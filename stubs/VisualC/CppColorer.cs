// Stand-in for the C++ editor's colorer of Visual Studio (not rebuilt here): the host puts one into
// each C/C++ buffer's Properties, and Highlighterr asks it whether a line starts inside a /* */ comment.
using Microsoft.VisualStudio.Text;

namespace Microsoft.VisualC
{
    public class CppColorer
    {
        readonly ITextBuffer _Buffer;

        public CppColorer(ITextBuffer buffer) { _Buffer = buffer; }

        /// <summary>
        /// Non-zero when the line starts inside a block comment, found by scanning the text before it;
        /// "//" comments and string or character literals cannot open one.
        /// </summary>
        public int GetColorStateAtStartOfLine(int line)
        {
            ITextSnapshot snapshot = _Buffer.CurrentSnapshot;
            string text = snapshot.GetText(0, snapshot.GetLineFromLineNumber(line).Start.Position);
            bool inBlock = false, inLine = false;
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                if (inBlock)
                {
                    if (c == '*' && next == '/') { inBlock = false; i++; }
                }
                else if (inLine)
                {
                    inLine = c != '\n';
                }
                else if (quote != '\0')
                {
                    if (c == '\\') i++;
                    else if (c == quote || c == '\n') quote = '\0';
                }
                else if (c == '/' && next == '*') { inBlock = true; i++; }
                else if (c == '/' && next == '/') { inLine = true; i++; }
                else if (c == '"' || c == '\'') quote = c;
            }
            return inBlock ? 1 : 0;
        }
    }
}

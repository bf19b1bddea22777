/*
 * Extension method that returns the file path of the ITextDocument held in a text buffer's
 * property bag, or an empty string when there is none.
 */
using Microsoft.VisualStudio.Text;

namespace Highlighterr
{
    public static class HighlighterrUtility
    {
        public static string GetBufferFileName(this ITextBuffer buffer)
        {
            string path = string.Empty;
            ITextDocument document;
            if (buffer.Properties.TryGetProperty<ITextDocument>(typeof(ITextDocument), out document))
            {
                path = document.FilePath;
            }
            return path;
        }
    }
}

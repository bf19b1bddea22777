using Microsoft.VisualStudio.Text;

namespace Highlighterr
{
    public class HighlighterrUtility
    {
        /// <summary>
        /// Returns an empty string, not null, when the buffer has no ITextDocument property.
        /// </summary>
        public static string GetBufferFileName(ITextBuffer buffer)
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

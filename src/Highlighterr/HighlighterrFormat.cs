/*
 * Declares editor formats that give three of the Highlighterr classification types their display
 * names and foreground colours. They are exported through MEF so the editor applies them to spans
 * tagged with the same names. Each format's Name and ClassificationTypeNames must equal the string
 * the classifier passes to GetClassificationType. UserVisible lets users change these colours in
 * the Fonts and Colors settings, where DisplayName is the label.
 */
using System.ComponentModel.Composition;
using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace Highlighterr
{
    [ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrType")]
    [Name("HighlighterrType")]
    [UserVisible(true)]
    [Order(Before = Priority.Default)]
    [Export(typeof(EditorFormatDefinition))]
    internal sealed class HighlighterrTypeFormat : ClassificationFormatDefinition
    {
        public HighlighterrTypeFormat()
        {
            this.DisplayName = "Highlighterr Type"; //human readable version of the name
            this.ForegroundColor = Colors.Teal;
        }
    }

    /// <summary>
    /// The Something type is the classifier's fallback for lookup kinds that have no more specific
    /// type.
    /// </summary>
    [ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrSomething")]
    [Name("HighlighterrSomething")]
    [UserVisible(true)]
    [Order(Before = Priority.Default)]
    [Export(typeof(EditorFormatDefinition))]
    internal sealed class HighlighterrSomethingFormat : ClassificationFormatDefinition
    {
        public HighlighterrSomethingFormat()
        {
            this.DisplayName = "Highlighterr Something"; //human readable version of the name
            this.ForegroundColor = Colors.SkyBlue;
        }
    }

    [ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrTypedef")]
    [Name("HighlighterrTypedef")]
    [UserVisible(true)]
    [Order(Before = Priority.Default)]
    [Export(typeof(EditorFormatDefinition))]
    internal sealed class HighlighterrTypedefFormat : ClassificationFormatDefinition
    {
        public HighlighterrTypedefFormat()
        {
            this.DisplayName = "Highlighterr Typedef"; //human readable version of the name
            this.ForegroundColor = Colors.RoyalBlue;
        }
    }
}

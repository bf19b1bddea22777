// Stand-in for Visual Studio's editor (not rebuilt here): a text buffer with snapshots, lines and text
// changes, the document that gives a buffer its file path, and the classification type registry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace VisualStudioStandIn
{
    public class TextBuffer : ITextBuffer
    {
        public TextBuffer(string text) { CurrentSnapshot = new TextSnapshot(this, text, 0); }

        public PropertyCollection Properties { get; } = new PropertyCollection();
        public ITextSnapshot CurrentSnapshot { get; private set; }
        public event EventHandler<TextContentChangedEventArgs> Changed;

        /// <summary>
        /// Replaces one span, records the change on the old version and raises Changed, as an edit does.
        /// </summary>
        public ITextSnapshot Replace(Span replaceSpan, string replaceWith)
        {
            var before = (TextSnapshot)CurrentSnapshot;
            string oldText = before.GetText(replaceSpan);
            var change = new TextChange(replaceSpan.Start, oldText, replaceWith);
            ((TextVersion)before.Version).Changes = new TextChangeCollection { change };
            CurrentSnapshot = new TextSnapshot(this, before.GetText().Remove(replaceSpan.Start, replaceSpan.Length).Insert(replaceSpan.Start, replaceWith), before.Version.VersionNumber + 1);
            Changed?.Invoke(this, new TextContentChangedEventArgs(before, CurrentSnapshot, EditOptions.None, null));
            return CurrentSnapshot;
        }

        /// <summary>
        /// ContentType throws in this stub, whereas every Visual Studio buffer has a content type;
        /// the other members below that throw also work in Visual Studio.
        /// </summary>
        public IContentType ContentType => throw new NotImplementedException();
        public bool EditInProgress => throw new NotImplementedException();
        /// <summary>
        /// These events keep no handler, so nothing subscribed to them ever runs; Visual Studio
        /// raises Changing, ChangedHighPriority, ChangedLowPriority and PostChanged around each
        /// edit, while Replace here raises only Changed.
        /// </summary>
        public event EventHandler<SnapshotSpanEventArgs> ReadOnlyRegionsChanged { add { } remove { } }
        public event EventHandler<TextContentChangedEventArgs> ChangedLowPriority { add { } remove { } }
        public event EventHandler<TextContentChangedEventArgs> ChangedHighPriority { add { } remove { } }
        public event EventHandler<TextContentChangingEventArgs> Changing { add { } remove { } }
        public event EventHandler PostChanged { add { } remove { } }
        public event EventHandler<ContentTypeChangedEventArgs> ContentTypeChanged { add { } remove { } }
        public ITextEdit CreateEdit(EditOptions options, int? reiteratedVersionNumber, object editTag) { throw new NotImplementedException(); }
        public ITextEdit CreateEdit() { throw new NotImplementedException(); }
        public IReadOnlyRegionEdit CreateReadOnlyRegionEdit() { throw new NotImplementedException(); }
        public void TakeThreadOwnership() { throw new NotImplementedException(); }
        public bool CheckEditAccess() { throw new NotImplementedException(); }
        public void ChangeContentType(IContentType newContentType, object editTag) { throw new NotImplementedException(); }
        public ITextSnapshot Insert(int position, string text) { throw new NotImplementedException(); }
        public ITextSnapshot Delete(Span deleteSpan) { throw new NotImplementedException(); }
        public bool IsReadOnly(int position) { throw new NotImplementedException(); }
        public bool IsReadOnly(int position, bool isEdit) { throw new NotImplementedException(); }
        public bool IsReadOnly(Span span) { throw new NotImplementedException(); }
        public bool IsReadOnly(Span span, bool isEdit) { throw new NotImplementedException(); }
        public NormalizedSpanCollection GetReadOnlyExtents(Span span) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// An immutable text; lines end at "\n" or "\r\n", and the last line has no line break.
    /// </summary>
    public class TextSnapshot : ITextSnapshot
    {
        readonly string _Text;
        readonly List<int> _LineStarts = new List<int> { 0 };

        public TextSnapshot(ITextBuffer buffer, string text, int versionNumber)
        {
            TextBuffer = buffer;
            _Text = text;
            Version = new TextVersion(versionNumber);
            for (int i = 0; i < text.Length; i++)
            {
                // Only '\n' starts a new line here, so a lone '\r' stays inside its line; Visual
                // Studio also breaks lines at a lone '\r'.
                if (text[i] == '\n')
                    _LineStarts.Add(i + 1);
            }
        }

        public ITextBuffer TextBuffer { get; }
        public ITextVersion Version { get; }
        public int Length => _Text.Length;
        public int LineCount => _LineStarts.Count;
        public IEnumerable<ITextSnapshotLine> Lines => Enumerable.Range(0, LineCount).Select(GetLineFromLineNumber);

        public string GetText() { return _Text; }
        public string GetText(Span span) { return _Text.Substring(span.Start, span.Length); }
        public string GetText(int startIndex, int length) { return _Text.Substring(startIndex, length); }

        public int GetLineNumberFromPosition(int position)
        {
            if (position < 0 || position > _Text.Length)
                throw new ArgumentOutOfRangeException(nameof(position));
            int line = _LineStarts.BinarySearch(position);
            return line >= 0 ? line : ~line - 1;
        }

        public ITextSnapshotLine GetLineFromPosition(int position) { return GetLineFromLineNumber(GetLineNumberFromPosition(position)); }

        public ITextSnapshotLine GetLineFromLineNumber(int lineNumber)
        {
            if (lineNumber < 0 || lineNumber >= LineCount)
                throw new ArgumentOutOfRangeException(nameof(lineNumber));
            int start = _LineStarts[lineNumber];
            int endIncludingBreak = lineNumber + 1 < LineCount ? _LineStarts[lineNumber + 1] : _Text.Length;
            int breakLength = 0;
            if (endIncludingBreak > start && _Text[endIncludingBreak - 1] == '\n')
                breakLength = endIncludingBreak - 1 > start && _Text[endIncludingBreak - 2] == '\r' ? 2 : 1;
            return new TextSnapshotLine(this, lineNumber, start, endIncludingBreak - breakLength - start, breakLength);
        }

        public IContentType ContentType => throw new NotImplementedException();
        /// <summary>
        /// The indexer throws here, while a Visual Studio snapshot returns the character at the
        /// position.
        /// </summary>
        public char this[int position] => throw new NotImplementedException();
        public char[] ToCharArray(int startIndex, int length) { throw new NotImplementedException(); }
        public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int count) { throw new NotImplementedException(); }
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public void Write(System.IO.TextWriter writer, Span span) { throw new NotImplementedException(); }
        public void Write(System.IO.TextWriter writer) { throw new NotImplementedException(); }
    }

    public class TextSnapshotLine : ITextSnapshotLine
    {
        readonly int _Start;

        public TextSnapshotLine(ITextSnapshot snapshot, int lineNumber, int start, int length, int lineBreakLength)
        {
            Snapshot = snapshot;
            LineNumber = lineNumber;
            _Start = start;
            Length = length;
            LineBreakLength = lineBreakLength;
        }

        public ITextSnapshot Snapshot { get; }
        public int LineNumber { get; }
        public int Length { get; }
        public int LineBreakLength { get; }
        public int LengthIncludingLineBreak => Length + LineBreakLength;
        public SnapshotPoint Start => new SnapshotPoint(Snapshot, _Start);
        public SnapshotPoint End => new SnapshotPoint(Snapshot, _Start + Length);
        /// <summary>
        /// EndIncludingLineBreak, GetTextIncludingLineBreak and GetLineBreakText throw in this
        /// stub; Visual Studio returns the line's end after its break, its text with the break, and
        /// the break text alone.
        /// </summary>
        public SnapshotPoint EndIncludingLineBreak => throw new NotImplementedException();
        public SnapshotSpan Extent => new SnapshotSpan(Snapshot, _Start, Length);
        public SnapshotSpan ExtentIncludingLineBreak => new SnapshotSpan(Snapshot, _Start, LengthIncludingLineBreak);
        public string GetText() { return Snapshot.GetText(_Start, Length); }
        public string GetTextIncludingLineBreak() { throw new NotImplementedException(); }
        public string GetLineBreakText() { throw new NotImplementedException(); }
    }

    /// <summary>
    /// Changes holds the edit that led to the next version, as TextContentChangedEventArgs reads it.
    /// </summary>
    public class TextVersion : ITextVersion
    {
        public TextVersion(int versionNumber) { VersionNumber = versionNumber; }

        public int VersionNumber { get; }
        public INormalizedTextChangeCollection Changes { get; set; }

        /// <summary>
        /// Next throws here, whereas Visual Studio links each version to the one that follows it;
        /// in this stub only Changes, set by Replace, connects a version to the next.
        /// </summary>
        public ITextVersion Next => throw new NotImplementedException();
        public int Length => throw new NotImplementedException();
        public ITextBuffer TextBuffer => throw new NotImplementedException();
        public int ReiteratedVersionNumber => throw new NotImplementedException();
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode) { throw new NotImplementedException(); }
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) { throw new NotImplementedException(); }
        public ITrackingSpan CreateCustomTrackingSpan(Span span, TrackingFidelityMode trackingFidelity, object customState, CustomTrackToVersion behavior) { throw new NotImplementedException(); }
    }

    public class TextChangeCollection : List<ITextChange>, INormalizedTextChangeCollection
    {
        public bool IncludesLineChanges => throw new NotImplementedException();
    }

    public class TextChange : ITextChange
    {
        public TextChange(int position, string oldText, string newText)
        {
            OldPosition = NewPosition = position;
            OldText = oldText;
            NewText = newText;
        }

        public int OldPosition { get; }
        public int NewPosition { get; }
        public string OldText { get; }
        public string NewText { get; }
        public int NewLength => NewText.Length;
        public int NewEnd => NewPosition + NewLength;
        public int LineCountDelta => NewText.Count(c => c == '\n') - OldText.Count(c => c == '\n');

        /// <summary>
        /// OldLength, OldEnd, OldSpan, NewSpan and Delta throw in this stub, while Visual Studio
        /// works them out from the positions and texts.
        /// </summary>
        public int OldLength => throw new NotImplementedException();
        public int OldEnd => throw new NotImplementedException();
        public Span OldSpan => throw new NotImplementedException();
        public Span NewSpan => throw new NotImplementedException();
        public int Delta => throw new NotImplementedException();
    }

    /// <summary>
    /// Put into a buffer's Properties under typeof(ITextDocument), where the extension reads the file path.
    /// </summary>
    public class EditorTextDocument : ITextDocument
    {
        public EditorTextDocument(ITextBuffer buffer, string filePath)
        {
            TextBuffer = buffer;
            FilePath = filePath;
        }

        public string FilePath { get; }
        public ITextBuffer TextBuffer { get; }

        public bool IsDirty => throw new NotImplementedException();
        public bool IsReloading => throw new NotImplementedException();
        public DateTime LastSavedTime => throw new NotImplementedException();
        public DateTime LastContentModifiedTime => throw new NotImplementedException();
        public Encoding Encoding { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        /// <summary>
        /// These events drop their handlers, so no encoding, file action or dirty state change is
        /// ever reported, unlike Visual Studio, which raises them on save, reload and rename.
        /// </summary>
        public event EventHandler<EncodingChangedEventArgs> EncodingChanged { add { } remove { } }
        public event EventHandler<TextDocumentFileActionEventArgs> FileActionOccurred { add { } remove { } }
        public event EventHandler DirtyStateChanged { add { } remove { } }
        public void Dispose() { }
        public void SetEncoderFallback(EncoderFallback fallback) { throw new NotImplementedException(); }
        public void Rename(string newFilePath) { throw new NotImplementedException(); }
        public ReloadResult Reload() { throw new NotImplementedException(); }
        public ReloadResult Reload(EditOptions options) { throw new NotImplementedException(); }
        public void Save() { throw new NotImplementedException(); }
        public void SaveAs(string filePath, bool overwrite) { throw new NotImplementedException(); }
        public void SaveAs(string filePath, bool overwrite, bool createFolder) { throw new NotImplementedException(); }
        public void SaveAs(string filePath, bool overwrite, IContentType newContentType) { throw new NotImplementedException(); }
        public void SaveAs(string filePath, bool overwrite, bool createFolder, IContentType newContentType) { throw new NotImplementedException(); }
        public void SaveCopy(string filePath, bool overwrite) { throw new NotImplementedException(); }
        public void SaveCopy(string filePath, bool overwrite, bool createFolder) { throw new NotImplementedException(); }
        public void UpdateDirtyState(bool isDirty, DateTime lastContentModifiedTime) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// Knows the given names only; an unknown name gives null, as in Visual Studio.
    /// </summary>
    public class ClassificationTypeRegistry : IClassificationTypeRegistryService
    {
        readonly Dictionary<string, IClassificationType> _Types = new Dictionary<string, IClassificationType>();

        public ClassificationTypeRegistry(IEnumerable<string> names)
        {
            foreach (string name in names)
                _Types[name] = new ClassificationType(name);
        }

        public IClassificationType GetClassificationType(string type)
        {
            IClassificationType classificationType;
            _Types.TryGetValue(type, out classificationType);
            return classificationType;
        }

        public IClassificationType CreateClassificationType(string type, IEnumerable<IClassificationType> baseTypes) { throw new NotImplementedException(); }
        public IClassificationType CreateTransientClassificationType(IEnumerable<IClassificationType> baseTypes) { throw new NotImplementedException(); }
        public IClassificationType CreateTransientClassificationType(params IClassificationType[] baseTypes) { throw new NotImplementedException(); }
        public ILayeredClassificationType GetClassificationType(ClassificationLayer layer, string type) { throw new NotImplementedException(); }
        public ILayeredClassificationType CreateClassificationType(ClassificationLayer layer, string type, IEnumerable<IClassificationType> baseTypes) { throw new NotImplementedException(); }
    }

    public class ClassificationType : IClassificationType
    {
        public ClassificationType(string classification) { Classification = classification; }

        public string Classification { get; }
        public IEnumerable<IClassificationType> BaseTypes => throw new NotImplementedException();
        public bool IsOfType(string type) { throw new NotImplementedException(); }
    }
}

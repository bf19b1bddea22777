/*
 * Checks the classifier that colours HLSL and GLSL files, reading spans as "text:classification"
 * strings. Words from its lists become keywords, types, enums or functions, and block comments are
 * split into one span per line. Edits recolour the lines whose comment state changes. Most tests
 * write a file and open it in one Ide. The edit tests keep the Editor so they can apply Replace
 * calls and read ChangedSpans.
 */
using System;
using System.Linq;
using VisualStudioStandIn;
using Xunit;

namespace Highlighterr.Tests
{
    public class ShaderTests : IDisposable
    {
        readonly Workspace _Workspace = new Workspace();

        public void Dispose() { _Workspace.Dispose(); }
        /// <summary>
        /// Like the workspace, a new Ide is made for each test instance, so files opened in one
        /// test don't carry over to another.
        /// </summary>
        readonly Ide _Ide = new Ide(null);

        [Fact]
        public void HlslFileIsColouredFromItsWordList()
        {
            // A block comment over two lines gives one span per line, the first ending with its
            // newline; words after a colon such as COLOR are enums, and the literal 1 gets no
            // span.
            var spans = _Workspace.Spans(_Ide, "lit.hlsl",
                "struct Light\n{ float4 color : COLOR; };\n/* two\nlines */ // end\nLight main() : SV_TARGET { return saturate(1); }");

            Assert.Equal(new[]
            {
                "struct:Keyword", "Light:HighlighterrType", "float4:Keyword", "COLOR:HighlighterrEnum",
                "/* two\n:Comment", "lines */:Comment", "// end:Comment",
                "Light:HighlighterrType", "SV_TARGET:HighlighterrEnum", "return:Keyword", "saturate:HighlighterrFunction",
            }, spans);
            // A block opener inside a line comment opens nothing, so the next line is still
            // coloured; an empty file gives no spans at all.
            Assert.Equal(new[] { "// /***:Comment", "float:Keyword" }, _Workspace.Spans(_Ide, "banner.hlsl", "// /***\nfloat a;"));
            Assert.Empty(_Workspace.Spans(_Ide, "empty.hlsl", ""));
        }

        [Fact]
        public void GlslExtensionsAreColouredAndOtherFilesAreLeftAlone()
        {
            Assert.Equal(new[] { "vec4:Keyword", "gl_Position:HighlighterrEnum", "normalize:HighlighterrFunction" },
                _Workspace.Spans(_Ide, "a.vsh", "vec4 gl_Position = normalize(p);"));
            Assert.Empty(_Workspace.Spans(_Ide, "a.txt", "vec4 gl_Position = normalize(p);"));
        }

        [Fact]
        public void TypingAndDeletingACommentOpenerRecolorsTheFollowingLines()
        {
            Editor editor = _Ide.Open(_Workspace.Write("edit.hlsl", "float a;\nfloat b;\nfloat c; */\nfloat d;"));

            editor.Replace(2, 1, 0, "/*");

            Assert.Equal(new[] { "float:Keyword", "/*float b;\n:Comment", "float c; */:Comment", "float:Keyword" }, Workspace.Spans(editor));
            // Exactly one changed span is raised, running from the edited line to the line where
            // the comment now ends.
            Assert.Equal((1, 2), Lines(editor.ChangedSpans.Single()));

            // Deleting the two inserted characters must restore plain code and raise the same
            // span.
            editor.Replace(2, 1, 2, "");

            Assert.Equal(new[] { "float:Keyword", "float:Keyword", "float:Keyword", "float:Keyword" }, Workspace.Spans(editor));
            Assert.Equal((1, 2), Lines(editor.ChangedSpans.Single()));
        }

        [Fact]
        public void InsertedAndDeletedLinesKeepTheCommentStatesAligned()
        {
            Editor editor = _Ide.Open(_Workspace.Write("lines.hlsl", "float a; /*\nb */\nfloat c;"));

            // Inserting two lines above the first must move the open-comment state down with the
            // line that opened it.
            editor.Replace(1, 1, 0, "float x;\nfloat y;\n");

            Assert.Equal(new[] { "float:Keyword", "float:Keyword", "float:Keyword", "/*\n:Comment", "b */:Comment", "float:Keyword" }, Workspace.Spans(editor));

            // Removes the 18 characters of the two inserted lines, both newlines included.
            editor.Replace(1, 1, 18, "");

            Assert.Equal(new[] { "float:Keyword", "/*\n:Comment", "b */:Comment", "float:Keyword" }, Workspace.Spans(editor));
        }

        [Fact]
        public void KeywordsMatchInAnyCaseButOtherWordsOnlyExactly()
        {
            // Only keywords ignore case: SATURATE and sv_target, other-case forms of a function
            // and an enum coloured elsewhere, get no span.
            Assert.Equal(new[] { "FLOAT4:Keyword", "CBuffer:HighlighterrType" },
                _Workspace.Spans(_Ide, "case.hlsl", "FLOAT4 CBuffer SATURATE sv_target"));
        }

        [Fact]
        public void NamesAfterStructOrClassAreTypesInTheirOwnFileOnly()
        {
            // A name after struct or class is a type for the rest of that file only; a second file
            // with the same words colours none of them.
            Assert.Equal(new[] { "struct:Keyword", "A:HighlighterrType", "class:Keyword", "B:HighlighterrType", "A:HighlighterrType", "B:HighlighterrType" },
                _Workspace.Spans(_Ide, "one.hlsl", "struct A;\nclass B;\nA B;"));
            Assert.Empty(_Workspace.Spans(_Ide, "two.hlsl", "A B;"));
        }

        [Fact]
        public void NothingInsideStringsIsColoured()
        {
            // Text inside double or single quotes is skipped, even a comment opener, so the float
            // after the literals is still found.
            Assert.Equal(new[] { "string:Keyword", "float:Keyword" },
                _Workspace.Spans(_Ide, "str.hlsl", "string s = \"float // /* dot\"; 'dot' float"));
        }

        [Fact]
        public void TheSixHighlighterrClassificationsAreDefined()
        {
            // Typedef, Something and Macro colour nothing in these tests but must still be
            // registered.
            foreach (string name in new[] { "Type", "Something", "Typedef", "Function", "Enum", "Macro" })
                Assert.NotNull(_Ide.Registry.GetClassificationType("Highlighterr" + name));
        }

        /// <summary>
        /// Snapshot line numbers are zero-based, so (1, 2) means the second and third lines.
        /// </summary>
        static (int, int) Lines(Microsoft.VisualStudio.Text.SnapshotSpan span)
        {
            return (span.Start.GetContainingLine().LineNumber, span.End.GetContainingLine().LineNumber);
        }
    }
}

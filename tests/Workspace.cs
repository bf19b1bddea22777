using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VisualStudioStandIn;
using Xunit;

// WinForms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Highlighterr.Tests
{
    /// <summary>
    /// A fresh folder for the files of one test, and the stand-in Visual Studio that opens them.
    /// </summary>
    public class Workspace
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "highlighterr-" + Guid.NewGuid().ToString("N"));

        public Workspace() { Directory.CreateDirectory(Folder); }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The spans of the file as "text:classification", in order.
        /// </summary>
        public static List<string> Spans(Editor editor)
        {
            return editor.GetSpans().Select(s => s.Span.GetText() + ":" + s.ClassificationType.Classification).ToList();
        }

        public List<string> Spans(Ide ide, string name, string text) { return Spans(ide.Open(Write(name, text))); }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using VisualStudioStandIn;
using Xunit;

// WinForms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Highlighterr.Tests
{
    /// <summary>
    /// A fresh folder for the files of one test, and the stand-in Visual Studio that opens them; the
    /// folder is deleted when the test ends.
    /// </summary>
    public class Workspace : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "highlighterr-" + Guid.NewGuid().ToString("N"));

        public Workspace() { Directory.CreateDirectory(Folder); }

        public void Dispose() { Directory.Delete(Folder, true); }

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

        /// <summary>
        /// S.sln with its browse database as S.sql, rows of code_items given as "id, parent_id, file_id,
        /// kind, 'name', attributes"; the stand-in makes S.sdf from it when the solution is opened.
        /// </summary>
        public string Solution(params string[] codeItems)
        {
            Write("S.sql", "CREATE TABLE files (id INTEGER PRIMARY KEY, name TEXT);\n"
                + "CREATE TABLE code_item_kinds (id INTEGER PRIMARY KEY, name TEXT);\n"
                + "CREATE TABLE code_items (id INTEGER PRIMARY KEY, parent_id INTEGER, file_id INTEGER, kind INTEGER, name TEXT, attributes INTEGER);\n"
                + "INSERT INTO files VALUES (1, 'S.h'); INSERT INTO files VALUES (2, 'S.cpp');\n"
                + "INSERT INTO code_item_kinds VALUES (1, 'Class'); INSERT INTO code_item_kinds VALUES (22, 'Function');\n"
                + string.Concat(codeItems.Select(row => "INSERT INTO code_items VALUES (" + row + ");\n")));
            return Write("S.sln", string.Empty);
        }

        public void Execute(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "S.sdf")))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}

// The start: Visual Studio's stand-in (stubs/VisualStudio) with the extension loaded, driven by
// commands read from standard input, one a line; the README lists them.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using VisualStudioStandIn;

namespace Highlighterr.Host
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and COM objects used on the main thread need it to be a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // The first argument is a solution path; without one no solution is opened, so the
            // solution's FullName is empty.
            var ide = new Ide(args.Length > 0 ? args[0] : null);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    // A failing command, such as a blank line or a number that does not parse,
                    // prints its message and reading goes on.
                    Run(ide, line.Trim());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
                // Pending window messages are handled after each command, before the next line is
                // read.
                Application.DoEvents();
            }
            return 0;
        }

        static void Run(Ide ide, string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // rest is everything after the command word and one separator, so inner spaces stay:
            // "open My File.cpp" gives "My File.cpp".
            string rest = line.Length > words[0].Length ? line.Substring(words[0].Length + 1) : string.Empty;
            switch (words[0])
            {
                case "open":
                    PrintSpans(ide.Open(rest));
                    break;
                case "edit":
                    // edit LINE COL DELETE TEXT: TEXT may be empty, and "\n" in it is a line break.
                    string[] parts = line.Split(new[] { ' ' }, 5);
                    ide.ActiveEditor.Replace(int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]), parts.Length > 4 ? parts[4].Replace("\\n", "\n") : string.Empty);
                    // Replace cleared ChangedSpans, so only the ranges reported during this edit
                    // are listed, as 1-based lines.
                    foreach (var span in ide.ActiveEditor.ChangedSpans)
                        Console.WriteLine("changed {0}-{1}", span.Start.GetContainingLine().LineNumber + 1, span.End.GetContainingLine().LineNumber + 1);
                    PrintSpans(ide.ActiveEditor);
                    break;
                case "caret":
                    ide.ActiveEditor.MoveCaret(int.Parse(words[1]), int.Parse(words[2]));
                    break;
                case "solution":
                    ide.OpenSolution(rest);
                    break;
                case "menu":
                    // Without a caption the whole context menu is printed; otherwise the first
                    // item with that caption is clicked, searching inside popups too.
                    if (rest == string.Empty)
                        PrintMenu(ide.CodeWindowMenu, string.Empty);
                    else if (ide.FindMenuItem(rest) == null)
                        Console.WriteLine("no menu item: " + rest);
                    else
                        ide.FindMenuItem(rest).Click();
                    break;
                case "element":
                    // element added|changed|deleted NAME KIND [in-enum]
                    var kind = (vsCMElement)Enum.Parse(typeof(vsCMElement), "vsCMElement" + words[3], true);
                    // With "in-enum" the element's parent is an enum element named "enum";
                    // otherwise the parent is null.
                    var parent = words.Length > 4 && words[4] == "in-enum" ? new CodeElementStandIn("enum", vsCMElement.vsCMElementEnum, null) : null;
                    var element = new CodeElementStandIn(words[2], kind, parent);
                    // Any first word other than "added" or "changed" raises a deletion, whose
                    // parent is the same enum element or null.
                    if (words[1] == "added")
                        ide.Events.CodeModel.RaiseElementAdded(element);
                    else if (words[1] == "changed")
                        ide.Events.CodeModel.RaiseElementChanged(element, vsCMChangeKind.vsCMChangeKindUnknown);
                    else
                        ide.Events.CodeModel.RaiseElementDeleted(parent, element);
                    break;
                case "key":
                    // The words "enter" and "space" stand for a carriage return and a space; any
                    // other key text passes as written.
                    string key = rest == "enter" ? "\r" : rest == "space" ? " " : rest;
                    foreach (string command in ide.TypeInCompletionList(key))
                        Console.WriteLine("command " + command);
                    break;
                case "wait":
                    var watch = Stopwatch.StartNew();
                    // The limit is parsed on each pass, so a bad number throws at once; messages
                    // are pumped every 20 ms meanwhile.
                    while (watch.Elapsed.TotalSeconds < double.Parse(rest))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// LINE:COL LENGTH TEXT CLASSIFICATION, 1-based; line breaks in TEXT are written as \r and \n.
        /// </summary>
        static void PrintSpans(Editor editor)
        {
            foreach (var span in editor.GetSpans())
            {
                var start = span.Span.Start;
                var line = start.GetContainingLine();
                // Columns count from the line's start: a span at position 12 on a line starting at
                // 10 prints as column 3.
                Console.WriteLine("{0}:{1} {2} {3} {4}", line.LineNumber + 1, start.Position - line.Start.Position + 1, span.Span.Length,
                    span.Span.GetText().Replace("\r", "\\r").Replace("\n", "\\n"), span.ClassificationType.Classification);
            }
        }

        static void PrintMenu(CommandBarControls controls, string indent)
        {
            foreach (CommandBarControlStandIn control in controls)
            {
                Console.WriteLine("{0}{1} [{2}]", indent, control.Caption, control.Enabled ? "enabled" : "disabled");
                if (control.Controls != null)
                    PrintMenu(control.Controls, indent + "  ");
            }
        }
    }
}

using System;
using System.Linq;
using EnvDTE;
using VisualStudioStandIn;
using Xunit;

namespace Highlighterr.Tests
{
    public class EventTests : IDisposable
    {
        readonly Workspace _Workspace = new Workspace();

        public void Dispose() { _Workspace.Dispose(); }

        [Fact]
        public void CodeModelEventsAddAndRemoveSymbols()
        {
            var ide = new Ide(_Workspace.Solution());
            Editor editor = ide.Open(_Workspace.Write("a.cpp", "Widget Red;"));
            // Used as the parent of Red below; a variable whose parent is an enum is expected to
            // be classified as Enum.
            var colors = new CodeElementStandIn("Colors", vsCMElement.vsCMElementEnum, null);

            ide.Events.CodeModel.RaiseElementAdded(new CodeElementStandIn("Widget", vsCMElement.vsCMElementClass, null));
            // A rename change adds the element just as ElementAdded does.
            ide.Events.CodeModel.RaiseElementChanged(new CodeElementStandIn("Red", vsCMElement.vsCMElementVariable, colors), EnvDTE80.vsCMChangeKind.vsCMChangeKindRename);

            Assert.Equal(new[] { "Widget:HighlighterrType", "Red:HighlighterrEnum" }, Workspace.Spans(editor));

            // Deleting Widget removes only its span; Red stays.
            ide.Events.CodeModel.RaiseElementDeleted(null, new CodeElementStandIn("Widget", vsCMElement.vsCMElementClass, null));

            Assert.Equal(new[] { "Red:HighlighterrEnum" }, Workspace.Spans(editor));
        }

        [Fact]
        public void ElementKindsMapToClassifications()
        {
            var ide = new Ide(_Workspace.Solution());
            Editor editor = ide.Open(_Workspace.Write("a.cpp", "s i f e t m v;"));

            foreach (var element in new[] { vsCMElement.vsCMElementStruct, vsCMElement.vsCMElementInterface, vsCMElement.vsCMElementFunction,
                vsCMElement.vsCMElementEnum, vsCMElement.vsCMElementTypeDef, vsCMElement.vsCMElementMacro, vsCMElement.vsCMElementVariable })
            {
                // The name is the first letter after the prefix, lowercased: vsCMElementTypeDef
                // gives "t" and vsCMElementVariable "v", which match the words of the text.
                string name = element.ToString().Substring("vsCMElement".Length, 1).ToLower();
                ide.Events.CodeModel.RaiseElementAdded(new CodeElementStandIn(name, element, null));
            }

            // A variable with no parent gets HighlighterrSomething, unlike Red in the test above.
            Assert.Equal(new[]
            {
                "s:HighlighterrType", "i:HighlighterrType", "f:HighlighterrFunction", "e:HighlighterrEnum",
                "t:HighlighterrTypedef", "m:HighlighterrMacro", "v:HighlighterrSomething",
            }, Workspace.Spans(editor));
        }

        [Fact]
        public void SwitchOpensThePartnerFileThatExists()
        {
            var ide = new Ide(_Workspace.Solution());
            _Workspace.Write("A.cpp", "int a;");
            ide.Open(_Workspace.Write("A.h", "int a;"));
            // The caption names the partner of the open file, and the item is enabled because
            // A.cpp exists.
            var item = ide.FindMenuItem("Switch to A.cpp");
            Assert.True(item.Enabled);

            item.Click();

            Assert.EndsWith("A.cpp", ide.ActiveEditor.Path);
            // After the switch the caption points back to the header.
            Assert.Equal("Switch to A.h", item.Caption);
            Assert.True(item.Enabled);

            ide.Open(_Workspace.Write("B.h", "int b;"));
            Assert.Equal("Switch to B.cpp", item.Caption);
            // B.cpp was never written, so the item is disabled though its caption names it.
            Assert.False(item.Enabled);
        }

        [Fact]
        public void OnlyHAndCppFilesHaveAPartnerInAnyCase()
        {
            var ide = new Ide(_Workspace.Solution());
            _Workspace.Write("C.cpp", "int c;");
            // The upper-case extension .H still finds the partner C.cpp.
            ide.Open(_Workspace.Write("C.H", "int c;"));
            var item = ide.FindMenuItem("Switch to C.cpp");
            Assert.True(item.Enabled);

            ide.Open(_Workspace.Write("C.hlsl", "float c;"));

            // A file that is neither .h nor .cpp gets the plain caption and a disabled item.
            Assert.Equal("Switch to...", item.Caption);
            Assert.False(item.Enabled);
        }

        [Fact]
        public void KeysInTheCompletionListListMembersPassOrCancel()
        {
            var ide = new Ide(_Workspace.Solution());
            ide.Open(_Workspace.Write("a.cpp", "int a;"));

            // Letters and underscores run Edit.ListMembers again, the keys in the loop run no
            // command, and ';' closes the list with Edit.SelectionCancel.
            Assert.Equal(new[] { "Edit.ListMembers" }, ide.TypeInCompletionList("a"));
            Assert.Equal(new[] { "Edit.ListMembers" }, ide.TypeInCompletionList("_"));
            foreach (string key in new[] { "\r", " ", ".", "+", "-", "=" })
                Assert.Empty(ide.TypeInCompletionList(key));
            Assert.Equal(new[] { "Edit.SelectionCancel" }, ide.TypeInCompletionList(";"));

            // Commands from the calls above are cleared first, so the next assert sees only what a
            // ';' raised with the last argument false runs, which is nothing.
            ide.Dte.ExecutedCommands.Clear();
            ide.Events.KeyPresses.RaiseKeyPress(";", null, false);
            Assert.Empty(ide.Dte.ExecutedCommands);
        }
    }
}

/*
 * Loads symbol names from the open Visual Studio solution's .sdf code database into lookup tables
 * so an editor classifier can colour them, and keeps those tables current from code-model events.
 * It also exports MEF classification types and formats that name and colour each symbol category.
 * The Intellisenser constructor stores the DTE, attaches the ElementAdded, ElementChanged and
 * ElementDeleted handlers, builds 256 first-character buckets and the IsIdentifierChar table, and
 * then loads the database. The load and the event handlers all write through AddToDicts and
 * RemoveFromDicts, which keep the name buckets, the ID dictionary and the counters in step. Find
 * and GetByID are the read paths, and ReloadSolutionItems clears everything before loading again.
 */
using System;
using System.Data;
using System.Windows;
using System.Linq;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using Microsoft.Win32;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using VSConstants = Microsoft.VisualStudio.VSConstants;

using EnvDTE;
using EnvDTE80;
using EnvDTE90;

namespace Highlighterr
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Resources;
    using System.ComponentModel;
    using System.Windows.Media;

    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Utilities;
 
    #region FormatExportsEnum

    /// <summary>
    /// The "HighlighterrEnum" name must match a ClassificationTypeDefinition exported under the
    /// same name further down, or the editor cannot link this format to its classification type.
    /// </summary>
    [Microsoft.VisualStudio.Text.Classification.ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrEnum")]
    [Microsoft.VisualStudio.Text.Classification.UserVisibleAttribute(true)]
    [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrEnum")]
    [Microsoft.VisualStudio.Utilities.OrderAttribute(Before = "Default Priority")]
    [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.EditorFormatDefinition))]

    internal sealed class HighlighterrEnumFormat : ClassificationFormatDefinition
    {
        /// <summary>
        /// MEF creates this format object itself, so only the parameterless constructor is used,
        /// and it only sets display properties.
        /// </summary>
        public HighlighterrEnumFormat()
        {
            DisplayName = "Highlighterr Enum";
            // The colour is fully opaque, because alpha is 0xFF, with the red, green and blue
            // bytes given directly. DisplayName is the label users see for this entry in the font
            // and colour settings, because the format is marked UserVisible.
            ForegroundColor = Color.FromArgb(0xFF, 0x6A, 0x6A, 0x0000);
        }
    }

    #endregion FormatExportsEnum

    #region FormatExportsFunction

    /// <summary>
    /// This format is linked by name to the "HighlighterrFunction" classification type. Ordering it
    /// before "Default Priority" places it among the lower-priority formats when several formats
    /// apply to the same text.
    /// </summary>
    [Microsoft.VisualStudio.Text.Classification.ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrFunction")]
    [Microsoft.VisualStudio.Text.Classification.UserVisibleAttribute(true)]
    [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrFunction")]
    [Microsoft.VisualStudio.Utilities.OrderAttribute(Before = "Default Priority")]
    [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.EditorFormatDefinition))]
    internal sealed class HighlighterrFunctionFormat : ClassificationFormatDefinition
    {
        public HighlighterrFunctionFormat()
        {
            DisplayName = "Highlighterr Function";
            // Function names use a predefined WPF colour rather than explicit ARGB bytes.
            ForegroundColor = System.Windows.Media.Colors.Navy;
        }
    }

    #endregion FormatExportsFunction

    #region FormatExportsMacro

    /// <summary>
    /// This is the format for the "HighlighterrMacro" classification type, and it is built the same
    /// way as the enum and function formats.
    /// </summary>
    [Microsoft.VisualStudio.Text.Classification.ClassificationTypeAttribute(ClassificationTypeNames = "HighlighterrMacro")]
    [Microsoft.VisualStudio.Text.Classification.UserVisibleAttribute(true)]
    [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrMacro")]
    [Microsoft.VisualStudio.Utilities.OrderAttribute(Before = "Default Priority")]
    [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.EditorFormatDefinition))]
    internal sealed class HighlighterrMacroFormat : ClassificationFormatDefinition
    {
        public HighlighterrMacroFormat()
        {
            DisplayName = "Highlighterr Macro";
            // This colour is also fully opaque, with its RGB bytes given explicitly.
            ForegroundColor = Color.FromArgb(0xFF, 0x79, 0x0, 0x58);
        }
    }
    #endregion FormatExportsMacro

    #region ClassificationTypeDefinitionExports

    /// <summary>
    /// Each static class exports one ClassificationTypeDefinition field. MEF reads the Name
    /// attribute and the export, not the field's value, so the fields stay null.
    /// </summary>
    internal static class HighlighterrTypeClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrType")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrType = null;
    }

    internal static class HighlighterrSomethingClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrSomething")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrSomething = null;
    }

    internal static class HighlighterrTypedefClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrTypedef")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrTypedef = null;
    }

    internal static class HighlighterrFunctionClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrFunction")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrFunction = null;
    }

    internal static class HighlighterrEnumClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrEnum")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrEnum = null;
    }

    internal static class HighlighterrMacroClassificationDefinition
    {

        [Microsoft.VisualStudio.Utilities.NameAttribute("HighlighterrMacro")]
        [System.ComponentModel.Composition.Export(typeof(Microsoft.VisualStudio.Text.Classification.ClassificationTypeDefinition))]
        internal static ClassificationTypeDefinition HighlighterrMacro = null;
    }
    #endregion ClassificationTypeDefinitionExports

    #region IntellisenserItem
    /// <summary>
    /// Holds one symbol as it is stored in both lookups. Name is the key in a first-character
    /// bucket, and ID is the key in the ID dictionary.
    /// </summary>
    public class IntellisenserItem
    {
        /// <summary>
        /// Holds the row id from the .sdf code_items table, or for event-added items a value taken
        /// from ++LastElementID.
        /// </summary>
        public long ID;
        public string Name;
        public IntellisenserType Type;
    }
    #endregion IntellisenserItem

    /// <summary>
    /// - We need to query the CodeModel to know what we should highlight
    /// - This is done from within LoadItemsFromSolutionSDF()
    /// - We get a new CodeModelEvents Object
    /// - Open the solution's .sdf file which is in the solution directory
    /// - Load all our symbols and add to Dictionary
    /// 
    /// - Handle Events:
    ///      ElementAdded      - Query CodeModel for what was added, Lookup in CodeModel,
    ///                          Get the Kind and the you know what it is. Add to appropriate Dictionary
    ///                          (We're just keeping a dictionary of all elements)
    ///      ElementDeleted    - Use the Element's name to find out what was deleted, Find in our dictionaries and remove
    ///      ElementChanged    - Handled same as ElementAdded - Add to appropriate dictionary
    ///      
    /// </summary>
    public partial class Intellisenser
    {
        #region IntellisenserLogItemAddedDelegate
        //Delegate Declaration for Intellisense Code
        public delegate void IntellisenserLogItemAdded(string error);
        #endregion IntellisenserLogItemAddedDelegate

        #region PublicMembers
        public string SolutionName;
        public DTE2 Dte2;
        public EnvDTE.Solution SolutionObject;
        /// <summary>
        /// Holds the COM event source obtained in AttachCodeModelEvents. It stays null when no DTE
        /// is available, and Detach then does nothing.
        /// </summary>
        public CodeModelEvents CodeModelEvents;

        #endregion PublicMembers

        #region PrivateMembers

        /// <summary>
        /// These delegate instances have to stay referenced so that DetachCodeModelEvents removes
        /// exactly the handlers that were added.
        /// </summary>
        private _dispCodeModelEvents_ElementAddedEventHandler CodeModelElementAddedHandler;
        private _dispCodeModelEvents_ElementChangedEventHandler CodeModelElementChangedHandler;
        private _dispCodeModelEvents_ElementDeletedEventHandler CodeModelElementDeletedHandler;

        #endregion PrivateMembers

        #region SDFMembers

        /// <summary>
        /// Holds the number of rows read in the last successful load. ClearDicts resets it, and a
        /// load that throws leaves it as it was.
        /// </summary>
        public int ItemsLoadedFromSDF = 0;
        public string SDFFileName = string.Empty;
        public string SDFConnectionString = string.Empty;
        public int TotalItemsInDictionary = 0;

        /// <summary>
        /// Holds the highest id seen in the database. Event-added items take ++LastElementID, so
        /// their ids start above every loaded row id. For example, if the largest row id is 900,
        /// the next added element gets 901.
        /// </summary>
        public long LastElementID = 0;

        /// <summary>
        /// Counts every Find call, including the calls made inside AddToDicts. The load sets it
        /// back to 0 at the end, so afterwards it counts only lookups made after loading.
        /// </summary>
        public int WordsParsed = 0;

        #endregion SDFMembers

        #region LogMembers

        #region ErrorLog

        private List<string> _ErrorLog = new List<string>();
        /// <summary>
        /// Exposes the live list rather than a copy, so callers see entries as LogError appends
        /// them.
        /// </summary>
        public List<string> ErrorLog
        {
            get { return _ErrorLog; }
        }
        /// <summary>
        /// Raised by LogError with the same timestamped string that was stored in ErrorLog.
        /// </summary>
        public event IntellisenserLogItemAdded OnLogItemAdded;

        #endregion ErrorLog

        #endregion LogMembers


        #region WordDictionaryMembers

        /// <summary>
        /// Holds one dictionary per possible first character, from 0 to 255. A name goes into the
        /// bucket for its first character's code, so "Foo" is stored in bucket 70 ('F'). Names
        /// whose first character is 256 or above are never stored.
        /// </summary>
        private Dictionary<string, IntellisenserItem>[] _Dictionaries = new Dictionary<string, IntellisenserItem>[256];
        /// <summary>
        /// Marks each character code 0 to 255 that appears in IdentifierChars. For example, index
        /// 95 ('_') is true and index 45 ('-') is false. The table is filled in the constructor.
        /// </summary>
        public bool[] IsIdentifierChar = new bool[256];
        /// <summary>
        /// Maps each item's ID to the same object that is held in a name bucket, so the two lookups
        /// share instances.
        /// </summary>
        private Dictionary<long, IntellisenserItem> _IDDictionary = new Dictionary<long, IntellisenserItem>();

        #endregion WordDictionaryMembers

        //Declaration for constants used in string parsing for words
        public static String IdentifierChars = "1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_";


        #region Constructor

        /// <summary>
        /// Any failure while reading the DTE or the solution is shown in a message box and does not
        /// stop construction. The buckets must be created before LoadItemsFromSolutionSDF runs,
        /// because AddToDicts indexes into them directly.
        /// </summary>
        public Intellisenser(DTE2 dte)
        {
            try
            {
                //
                // Set the DTE Object, then our Solution Object. Finally Attach Our Events To VS
                //
                Dte2 = dte;

                // When dte is null, SolutionObject stays null, and the later load throws inside
                // its own try block and logs the error.
                if (Dte2 != null)
                    SolutionObject = Dte2.Solution;

                //Solution Name For Tracking
                if (SolutionObject != null)
                    SolutionName = SolutionObject.FullName;
            }
            catch (Exception ex)
            {
                // The message box shows only the exception message. Construction then goes on with
                // whatever fields were already set.
                MessageBox.Show("Highlighterr encountered an error while trying to access the current project!\n\n" + ex.Message, ":(");
            }
            
            // This runs even when the DTE or solution is missing: without a DTE no events are
            // attached, and without either the load below fails and only logs the error.
            AttachCodeModelEvents();
            
            // Setup Identifier Char Dictionary (for valid c++ identifiers)
            // Our Dictionaries will be indexed by the first character in every possible word.
            for (int i = 0; i < 256; i++)
            {
                //Setup IsIdentifierChar
                IsIdentifierChar[i] = false;

                // Every one of the 256 slots is given an empty dictionary, so Find, AddToDicts and
                // ClearDicts never meet a null bucket.
                _Dictionaries[i] = new Dictionary<string, IntellisenserItem>();

                // Casting the index to char makes the compare against each character of
                // IdentifierChars a plain code comparison. A linear search is enough here because
                // it runs only 256 times.
                char c = (char) i;
                for( int j = 0; j < IdentifierChars.Length; j++ )
                {
                    char ch = IdentifierChars[j];
                    if(c == ch)
                    { 
                        IsIdentifierChar[i] = true;
                        break;
                    }
                    
                }
            }
            
            // Runs last, after the buckets and IsIdentifierChar are ready. Any failure is logged
            // rather than thrown.
            LoadItemsFromSolutionSDF();
            
        }
        #endregion Constructor

        #region Destructor
        /// <summary>
        /// The finalizer unhooks the COM event handlers that were attached in the constructor.
        /// </summary>
        ~Intellisenser()
        {
            DetachCodeModelEvents();
        }
        #endregion Destructor

        /// <summary>
        /// Reads every matching code_items row and files it through AddToDicts according to its
        /// kind. It records counters and the highest id. Any exception, such as a missing database
        /// file, is logged, and whatever was added before the failure stays in the dictionaries.
        /// </summary>
        private void LoadItemsFromSolutionSDF()
        {
            try
            {
                // The solution's "Path" property supplies the full path of the solution file, and
                // the .sdf path is derived from it.
                string SolutionPath = SolutionObject.Properties.Item("Path").Value;

                // Only the extension is replaced, so "Foo.sln" becomes "Foo.sdf" in the same
                // directory.
                string SDFFile = System.IO.Path.ChangeExtension(SolutionPath, "sdf");
                string SDFConnectionString = "Data Source=" + SDFFile + ";Persist Security Info=False;";
                
                SDFFileName = Path.GetFileName(SDFFile);
                // The local variable hides the field of the same name, so the field is assigned
                // explicitly through this.
                this.SDFConnectionString = SDFConnectionString;

                //
                // Open SDF
                //
                using System.Data.SqlServerCe.SqlCeConnection SDF = new System.Data.SqlServerCe.SqlCeConnection(SDFConnectionString);
                // The connection, command and reader are using declarations, so they are also
                // disposed when the method leaves, even when an exception is thrown part-way.
                SDF.Open();

                //
                // Setup Command
                //
                using System.Data.SqlServerCe.SqlCeCommand cmd = SDF.CreateCommand();
                cmd.CommandText = "SELECT id,name,kind FROM code_items WHERE ";
                // The WHERE clause admits only the nine kind values that the switch below handles
                // by name.
                cmd.CommandText += "kind=1 OR kind=2 OR kind=4 OR kind=9 OR kind=5 OR kind=47 OR kind=22 OR kind=33 OR kind=17";

                //
                // Execute Query & Read
                //
                using System.Data.SqlServerCe.SqlCeDataReader reader = cmd.ExecuteReader();
                int TotalItems = 0;

                while (reader.Read())
                {
                    long id = reader.GetInt64(0);
                    string name = reader.GetString(1);
                    // The kind column is read as a 16-bit integer and widened to int for the
                    // switch.
                    int kind = reader.GetInt16(2);

                    // Several kinds share one category. Kinds 1, 5 and 17 become Type, kinds 2 and
                    // 22 become Function, and kinds 4 and 9 become Enum.
                    switch (kind)
                    {
                        case 1:     //Class
                            AddToDicts(id, name, IntellisenserType.Type);
                            break;

                        case 2:     //Function
                            AddToDicts(id, name, IntellisenserType.Function);
                            break;

                        case 47:    //TypeDef
                            AddToDicts(id, name, IntellisenserType.Typedef); 
                            break;

                        case 22:    //Event Function ... Might Need Something Else
                            AddToDicts(id, name, IntellisenserType.Function); 
                            break;

                        case 33:    //Macro
                            AddToDicts(id, name, IntellisenserType.Macro); 
                            break;

                        case 4:     //Enumeration
                        case 9:     //Enumeration Constant/Member
                            AddToDicts(id, name, IntellisenserType.Enum); 
                            break;

                        case 5:     //Namespace ... Something
                        case 17:    //Struct ...  Type
                            AddToDicts(id, name, IntellisenserType.Type); 
                            break;

                        // Because the query admits only the kinds listed above, no loaded row
                        // reaches this branch.
                        default:
                            AddToDicts(id, name, IntellisenserType.Something);
                            break;
                    }
                    // Counts every row read, including rows that AddToDicts skips or treats as
                    // duplicates, so ItemsLoadedFromSDF can be higher than TotalItemsInDictionary.
                    TotalItems++;

                    // The largest id is kept so that later items added through events do not
                    // collide with loaded ids in _IDDictionary.
                    if (id > LastElementID)
                        LastElementID = id;
                }

                // The objects are closed and disposed explicitly here. The using declarations
                // dispose them again when the method exits.
                reader.Close();
                reader.Dispose();
                cmd.Dispose();

                SDF.Close();
                SDF.Dispose();

                ItemsLoadedFromSDF = TotalItems;
                // Reset after loading because every AddToDicts call went through Find and
                // increased the counter.
                WordsParsed = 0;
                
            }
            catch(Exception ex)
            {
                // The full exception text, including the stack, goes into the error log and to any
                // OnLogItemAdded subscriber.
                LogError(ex.ToString());
            }

        }

        /// <summary>
        /// Empties all 256 buckets and the ID map and resets the counters, but WordsParsed is left
        /// as it is. Resetting LastElementID lets a reload start numbering again from the database
        /// ids.
        /// </summary>
        private void ClearDicts()
        {
            foreach (var dict in _Dictionaries)
            {
                dict.Clear();
            }
            _IDDictionary.Clear();

            ItemsLoadedFromSDF = 0;
            TotalItemsInDictionary = 0;
            LastElementID = 0;
        }

        /// <summary>
        /// Names that are null or empty, or that start with a character code of 256 or above, are
        /// ignored. If the name is already present, the first item stays unchanged and the new id
        /// and type are dropped. An id that is already in _IDDictionary makes Add throw, and during
        /// a load that ends the load through its catch block.
        /// </summary>
        private void AddToDicts(long id, string name, IntellisenserType type)
        {
            if (string.IsNullOrEmpty(name))
                return;

            int idx = name[0];
            if (idx >= 256)
                return;

            // This lookup also increases WordsParsed.
            IntellisenserItem item = Find(name);

            if (item == null)
            {
                item = new IntellisenserItem();

                item.ID = id;
                item.Name = name;
                item.Type = type;

                // The bucket comes from the name's first character, the same rule that Find and
                // GetDictionaryForName use.
                _Dictionaries[idx].Add(name, item);
                _IDDictionary.Add(id, item);
                TotalItemsInDictionary++;
            }
        }

        /// <summary>
        /// The item is removed from the ID map unconditionally. The count goes down only when the
        /// name was really removed from its bucket, so an item that was never stored by name does
        /// not change the count.
        /// </summary>
        private void RemoveFromDicts(IntellisenserItem i)
        {
            _IDDictionary.Remove(i.ID);

            Dictionary<string, IntellisenserItem> Dict = GetDictionaryForName(i.Name);

            if( Dict != null && Dict.Remove(i.Name) )
                TotalItemsInDictionary--;
        }

        /// <summary>
        /// Moves an item from the bucket for its old name to the bucket for its new name. The ID
        /// map needs no change because it is keyed by ID. If newname is already taken, the existing
        /// entry is kept, and i can then be reached only through GetByID.
        /// </summary>
        private void UpdateItemName(IntellisenserItem i, string newname)
        {
            Dictionary<string, IntellisenserItem> oldDict = GetDictionaryForName(i.Name);
            Dictionary<string, IntellisenserItem> newDict = GetDictionaryForName(newname);

            oldDict.Remove(i.Name);
            i.Name = newname;

            if (!newDict.ContainsKey(i.Name))
                newDict.Add(i.Name, i);
        }

        /// <summary>
        /// Applies the same first-character rule as AddToDicts and Find. It returns null for an
        /// empty name or for a first character code of 256 or above.
        /// </summary>
        private Dictionary<string, IntellisenserItem> GetDictionaryForName(string name)
        {
            Dictionary<string, IntellisenserItem> d = null;

            if (string.IsNullOrEmpty(name))
                return d;

            int i = name[0];
            if (i >= 256)
                return d;

            d = _Dictionaries[i];

            return d;
        }

        /// <summary>
        /// Maps a code-model element's kind to a highlight category. Every kind not listed becomes
        /// Something, so this method never returns Undefined.
        /// </summary>
        private IntellisenserType GetIntellisenserTypeFromElement(CodeElement2 e)
        {
            IntellisenserType type = IntellisenserType.Something;
            vsCMElement kind = e.Kind;

            // An element whose parent collection belongs to an enum is treated as an enum. This
            // matches the database load, where enumeration constants (kind 9) are also stored as
            // Enum.
            CodeElement2 pParent = e.Collection.Parent;
            if (pParent != null && pParent.Kind == vsCMElement.vsCMElementEnum)
                kind = vsCMElement.vsCMElementEnum;// not fully correct

            switch (kind)
            {
                //Type
                case vsCMElement.vsCMElementClass:
                // Classes, interfaces and structs all fall into the single Type category.
                case vsCMElement.vsCMElementInterface:
                case vsCMElement.vsCMElementStruct:
                    type = IntellisenserType.Type;
                    break;

                //Function
                case vsCMElement.vsCMElementFunction:
                    type = IntellisenserType.Function;
                    break;

                //Enum
                case vsCMElement.vsCMElementEnum:
                    type = IntellisenserType.Enum;
                    break;
               
                //TypeDef
                case vsCMElement.vsCMElementTypeDef:
                    type = IntellisenserType.Typedef;
                    break;

                //Macro
                case vsCMElement.vsCMElementMacro:
                    type = IntellisenserType.Macro;
                    break;
                
                //DEFAULT !!!
                default:
                    type = IntellisenserType.Something;
                    break;
            }

            return type;
        }

        /// <summary>
        /// The lookup is exact and case-sensitive on the whole name, inside the bucket for its
        /// first character. Every call increases WordsParsed, including calls that return null.
        /// </summary>
        public IntellisenserItem Find(string s)
        {
            IntellisenserItem item = null;
            if (!string.IsNullOrEmpty(s))
            {
                int i = s[0];
                if (i < 256)
                {
                    // When no entry exists, TryGetValue leaves item as null, so the method returns
                    // null.
                    _Dictionaries[i].TryGetValue(s, out item);
                }
            }

            WordsParsed++;
            return item;    
        }

        /// <summary>
        /// Returns the shared item registered under this id, or null if the id is not present.
        /// </summary>
        public IntellisenserItem GetByID(long id)
        {
            IntellisenserItem item = null;

            _IDDictionary.TryGetValue(id, out item);

            return item;
        }

        #region ReloadSolutionItems
        /// <summary>
        /// Clearing comes first so that the reload fills empty tables. Without it, existing names
        /// would block fresh rows and repeated ids would make the load throw.
        /// </summary>
        public void ReloadSolutionItems()
        {   
            ClearDicts();
            LoadItemsFromSolutionSDF();
        }
        #endregion ReloadSolutionItems

        #region LogError
        public void LogError(string error)
        {
            // Each entry is prefixed with the local time, so the result reads as "<time> -
            // <error>".
            string str = string.Format("{0} - {1}", DateTime.Now, error);
            _ErrorLog.Add( str );

            // The null check means logging works even when nothing is subscribed.
            if (OnLogItemAdded != null)
                OnLogItemAdded(str);
        }
        #endregion LogError

        #region CodeModelHandling

        /// <summary>
        /// Obtains the code-model event source from the DTE and hooks the three handlers through
        /// ComAwareEventInfo, which adds them to the COM event interface.
        /// </summary>
        private void AttachCodeModelEvents()
        {
            // The null-conditional operators mean that a missing DTE leaves CodeModelEvents null
            // and attaches nothing.
            CodeModelEvents = ((Events2)Dte2?.Events)?.get_CodeModelEvents(null);
            if (CodeModelEvents != null)
            {
                // The delegates are kept in fields, so Detach can pass the same instances back.
                CodeModelElementAddedHandler = new _dispCodeModelEvents_ElementAddedEventHandler(CodeModelEvents_ElementAdded);
                var infoCodeModelEvents = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementAdded");
                infoCodeModelEvents.AddEventHandler(CodeModelEvents, CodeModelElementAddedHandler);

                CodeModelElementChangedHandler = new _dispCodeModelEvents_ElementChangedEventHandler(CodeModelEvents_ElementChanged);
                var infoChanged = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementChanged");
                infoChanged.AddEventHandler(CodeModelEvents, CodeModelElementChangedHandler);

                CodeModelElementDeletedHandler = new _dispCodeModelEvents_ElementDeletedEventHandler(CodeModelEvents_ElementDeleted);
                var infoDeleted = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementDeleted");
                infoDeleted.AddEventHandler(CodeModelEvents, CodeModelElementDeletedHandler);
            }
        }

        /// <summary>
        /// Unhooks the handlers through the same event interface and event names, using the
        /// delegate instances stored when they were attached.
        /// </summary>
        private void DetachCodeModelEvents()
        {
            if (CodeModelEvents != null)
            {
                var infoCodeModelEvents = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementAdded");
                infoCodeModelEvents.RemoveEventHandler(CodeModelEvents, CodeModelElementAddedHandler);

                var infoChanged = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementChanged");
                infoChanged.RemoveEventHandler(CodeModelEvents, CodeModelElementChangedHandler);

                var infoDeleted = new ComAwareEventInfo(typeof(_dispCodeModelEvents_Event), "ElementDeleted");
                infoDeleted.RemoveEventHandler(CodeModelEvents, CodeModelElementDeletedHandler);
            }
        }

        /// <summary>
        /// Removes the first stored item whose name equals the deleted element's name. Because
        /// lookup is by name alone, that item may have come from a different element with the same
        /// name.
        /// </summary>
        private void CodeModelEvents_ElementDeleted(object Parent, EnvDTE.CodeElement Element)
        {
            if (Element != null)
            {
                CodeElement2 ce2 = (Element as CodeElement2);

                IntellisenserItem item = Find(ce2.Name);
                if (item != null)
                {
                    RemoveFromDicts(item);
                }
            }
        }

        /// <summary>
        /// A change is handled like an addition. If the name is already stored, AddToDicts keeps
        /// the existing item, but LastElementID has still been increased.
        /// </summary>
        private void CodeModelEvents_ElementChanged(EnvDTE.CodeElement Element, EnvDTE80.vsCMChangeKind Change)
        {
            if (Element != null)
            {
                CodeElement2 ce2 = (Element as CodeElement2);

                IntellisenserType itype = GetIntellisenserTypeFromElement(ce2);

                // The type check always passes for a non-null element, so every such element
                // reaches AddToDicts.
                if (itype != IntellisenserType.Undefined)
                    AddToDicts(++LastElementID, ce2.Name, itype);
            }
        }

        /// <summary>
        /// Gives the new element the next id after LastElementID and stores it under its category.
        /// An existing item with the same name is kept and is not replaced.
        /// </summary>
        private void CodeModelEvents_ElementAdded(EnvDTE.CodeElement Element)
        {
            if (Element != null)
            {
                CodeElement2 ce2 = (Element as CodeElement2);

                IntellisenserType itype = GetIntellisenserTypeFromElement(ce2);

                if (itype != IntellisenserType.Undefined)
                    AddToDicts(++LastElementID, ce2.Name, itype);
            }
        }
        #endregion CodeModelHandling

        #region VCCodeModelEvents

        /// <summary>
        /// These three handler bodies are empty, and nothing shown attaches them to any event.
        /// </summary>
        private void VCEvents_ItemAdded(object Item, object ItemParent)
        {

        }

        private void VCEvents_ItemRemoved(object Item, object ItemParent)
        {

        }

        private void VCEvents_ItemRenamed(object Item, object ItemParent, string OldName)
        {

        }
        #endregion VCCodeModelEvents

    } //EOF Intellisenser

}

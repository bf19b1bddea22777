/*
 * Word table for one shader language, mapping names to classifications, together with a
 * character-class table and per-file state. The constructor fills the 256-entry IsIdentifierChar
 * array once, so the scanner can test a character by indexing with its code. GetFileData hands out
 * one SLFileData per file path, creating it on first request and returning the same object
 * afterwards.
 */
using System;
using System.Collections.Generic;

namespace Highlighterr
{
    class SLDictionary : Dictionary<string, SLIntellisenserItem>
    {
        /// <summary>
        /// Includes '#', so a preprocessor word such as #define reads as one word together with its
        /// '#'.
        /// </summary>
        static public string IdentifierChars = "1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_#";
        /// <summary>
        /// Indexed by character code, so callers must keep the code below 256 before looking it up.
        /// </summary>
        public bool[] IsIdentifierChar = new bool[256];

        Dictionary<string, SLFileData> SLFileDatas = new Dictionary<string, SLFileData>();
        

        public SLDictionary()
        {
            InitIdentifierChars();
        }


        void InitIdentifierChars()
        {
            for(int i = 0; i < 256; i++)
            {
                IsIdentifierChar[i] = false;

                char c = (char)i;
                for(int j = 0; j < IdentifierChars.Length; j++)
                {
                    char t = IdentifierChars[j];
                    if(c == t)
                    {
                        IsIdentifierChar[i] = true;
                        break;
                    }
                }
            }
        }



        public void Add(string name, SLIntellisenserType type)
        {
            SLIntellisenserItem item = new SLIntellisenserItem();
            item.Name = name;
            item.Type = type;
            // Uses the inherited Dictionary.Add, which throws if the name is already present.
            this.Add(name, item);
        }


        public SLFileData GetFileData(string fp)
        {
            SLFileData fd = null;

            // Keyed by path, so buffers reporting the same path share user types and line states.
            if(!SLFileDatas.TryGetValue(fp, out fd))
            {
                fd = new SLFileData();
                SLFileDatas.Add(fp, fd);
            }

            return fd;
        }

    }


}

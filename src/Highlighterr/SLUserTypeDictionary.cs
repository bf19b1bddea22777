/*
 * Holds names found while scanning, each stored as an item with its classification type. TryAdd
 * inserts only new names and returns null for a name already present. Add throws on a duplicate
 * name through Dictionary.Add.
 */
using System;
using System.Collections.Generic;

namespace Highlighterr
{
    class SLIntellisenserItem
    {
        public string Name;
        public SLIntellisenserType Type;
    }

    class SLUserTypeDictionary : Dictionary<string, SLIntellisenserItem>
    {
        public SLIntellisenserItem Add(string name, SLIntellisenserType type)
        {
            SLIntellisenserItem item = new SLIntellisenserItem();
            item.Name = name;
            item.Type = type;
            this.Add(name, item);
            return item;
        }

        public SLIntellisenserItem TryAdd(string name, SLIntellisenserType type)
        {
            if (!ContainsKey(name))
            {
                return Add(name, type);
            }
            return null;
        }
    }
}

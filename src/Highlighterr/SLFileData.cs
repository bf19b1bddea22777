/*
 * Groups one file's state: its declared type names and the cached comment state of each line.
 */
namespace Highlighterr
{
    class SLFileData
    {
        public SLUserTypeDictionary UserTypeDict = new SLUserTypeDictionary();
        public SLLineHelper LineHelper = new SLLineHelper();
    }
}

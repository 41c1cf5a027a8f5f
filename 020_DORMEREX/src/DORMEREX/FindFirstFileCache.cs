using System.Collections.Generic;

namespace DORMEREX
{
    /// <summary>
    /// The names FINDFIRSTFILE found, kept under its handle so FINDNEXTFILE can step through them.
    /// </summary>
    internal class FindFirstFileCache
    {
        public List<string> m_listOfContainedFilesAndFolders = new List<string>();
        public int m_currentIndex;
    }
}

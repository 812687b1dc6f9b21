using System.Collections;

namespace Mobius
{
    /// <summary>
    /// Orders farm folders by name, for ArrayList.Sort.
    /// </summary>
    public class CompareFolders : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((MetaFrameCOM.IMetaFrameFolder)x).FolderName, ((MetaFrameCOM.IMetaFrameFolder)y).FolderName);
        }
    }
}

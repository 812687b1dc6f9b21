using System.Collections;

namespace Mobius
{
    /// <summary>
    /// Orders published applications by name, for ArrayList.Sort.
    /// </summary>
    public class CompareApps : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((MetaFrameCOM.IMetaFrameApplication)x).AppName, ((MetaFrameCOM.IMetaFrameApplication)y).AppName);
        }
    }
}

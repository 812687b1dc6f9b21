namespace Mobius.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The toolbar's Connect to Farm image. The art is missing: a blank 16x16 placeholder.
        /// </summary>
        internal static System.Drawing.Bitmap AddFarm
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}

using System.Collections.Generic;

namespace SeriesManager.Model
{
    public class SeriesComparer : IComparer<SeriesModel>
    {
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public int Compare(SeriesModel x, SeriesModel y)
        {
            // String.CompareTo is culture-sensitive, so name order follows the current culture's
            // rules rather than character codes.
            if (x.Name != null && y.Name != null)
                return x.Name.CompareTo(y.Name);
            else if (x.Name != null)
                return -1;
            else
                return y.Name != null ? 1 : 0;
        }
    }
}

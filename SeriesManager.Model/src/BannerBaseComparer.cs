using SeriesManager.Model.Banner;
using System.Collections.Generic;

namespace SeriesManager.Model
{
    /// <summary>
    /// A <see cref="IComparer{T}"/> to compare <see cref="BannerBaseModel"/> instances.
    /// </summary>
    public class BannerBaseComparer : IComparer<BannerBaseModel>
    {
        /// <summary>
        /// Compares two <see cref="BannerBaseModel"/> objects.
        /// </summary>
        /// <param name="x">First</param>
        /// <param name="y">Second</param>
        /// <returns>-1 if x is first, 0 if both are equal, 1 if second</returns>
        public int Compare(BannerBaseModel x, BannerBaseModel y)
        {
            // Orders ascending by Rating, so the lowest-rated banner sorts first. Equal ratings
            // return 0, and List.Sort does not keep their original order.
            return x.Rating.CompareTo(y.Rating);
        }
    }
}

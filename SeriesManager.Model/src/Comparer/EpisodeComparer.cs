using System.Collections.Generic;

namespace SeriesManager.Model.Comparer
{
    public class EpisodeComparer : IComparer<EpisodeModel>
    {
        /// <summary>
        /// When true, episodes are ordered only by FirstAired; otherwise by season, then episode
        /// number.
        /// </summary>
        private bool airDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="EpisodeComparer"/> class.
        /// </summary>
        /// <param name="airDate">if set to <c>true</c> [air date].</param>
        public EpisodeComparer(bool airDate = false)
        {
            this.airDate = airDate;
        }

        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public int Compare(EpisodeModel x, EpisodeModel y)
        {
            if (airDate)
            {
                return CompareByAirDate(x, y);
            }
            else
            {
                return CompareBySeasonNumber(x, y);
            }
        }

        private int CompareBySeasonNumber(EpisodeModel x, EpisodeModel y)
        {
            int compared = x.SeasonNumber.CompareTo(y.SeasonNumber);

            // Season decides first and episode Number only breaks ties, so S1E10 precedes S2E1.
            if (compared < 0)
                return -1;
            else if (compared == 0)
                return x.Number.CompareTo(y.Number);
            else
                return 1;
        }

        private int CompareByAirDate(EpisodeModel x, EpisodeModel y)
        {
            // Episodes with the same FirstAired value compare equal whatever their season or
            // number.
            return x.FirstAired.CompareTo(y.FirstAired);
        }
    }
}

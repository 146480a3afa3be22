namespace SeriesManager.Model
{
    using System.Collections.Generic;

    public class SeasonComparer : IComparer<SeasonModel>
    {
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public int Compare(SeasonModel x, SeasonModel y)
        {
            // Ascending by Number, so a season numbered 0 sorts before season 1.
            return x.Number.CompareTo(y.Number);
        }
    }
}

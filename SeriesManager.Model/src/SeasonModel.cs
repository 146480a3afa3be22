/*
 * Models one season for binding, tied to its series at construction. Its episode collection is
 * created empty, so callers can add episodes at once.
 */
using SeriesManager.Model.Banner;
using System.Collections.ObjectModel;

namespace SeriesManager.Model
{
    /// <summary>
    /// A season of a series with its episodes.
    /// </summary>
    public class SeasonModel : BindableBase
    {
        public SeasonModel(int id, SeriesModel series)
        {
            ID = id;
            Series = series;
            Episodes = new ObservableCollection<EpisodeModel>();
        }

        public int ID { get; private set; }

        public SeriesModel Series { get; private set; }

        /// <summary>
        /// Observable, so bound lists follow Add and Remove. The private setter keeps the same
        /// collection instance for the season's lifetime.
        /// </summary>
        public ObservableCollection<EpisodeModel> Episodes { get; private set; }

        private int number;
        public int Number
        {
            get { return number; }
            set { SetProperty(ref number, value); }
        }

        private SeasonBannerModel banner;
        public SeasonBannerModel Banner
        {
            get { return banner; }
            set { SetProperty(ref banner, value); }
        }
    }
}

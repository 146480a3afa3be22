/*
 * Models one episode for binding, linked back to its season at construction. ID, season and air
 * date never change after construction. The watch state and the descriptive fields notify on
 * change through SetProperty. SeriesModel groups episodes into its schedule lists by FirstAired
 * and into Watched by State.
 */
using SeriesManager.Enum;
using SeriesManager.Model.Banner;
using System;

namespace SeriesManager.Model
{
    /// <summary>
    /// An episode of a season, and whether the user has watched it.
    /// </summary>
    public class EpisodeModel : BindableBase
    {
        public EpisodeModel(int id, SeasonModel season, DateTime firstAired)
        {
            ID = id;
            Season = season;
            FirstAired = firstAired;
        }

        public int ID { get; private set; }

        public SeasonModel Season { get; private set; }

        /// <summary>
        /// The first air date; default(DateTime) when not known.
        /// </summary>
        public DateTime FirstAired { get; private set; }

        /// <summary>
        /// Read through the season on each call, so it follows the season's current number but
        /// raises no notification of its own. A null season passed to the constructor makes this
        /// throw.
        /// </summary>
        public int SeasonNumber
        {
            get { return Season.Number; }
        }

        /// <summary>
        /// New episodes start unwatched. The view models' commands switch the state, and
        /// SeriesModel.Watched selects episodes in the Watched state.
        /// </summary>
        private WatchState state = WatchState.Unwatched;
        public WatchState State
        {
            get { return state; }
            set { SetProperty(ref state, value); }
        }

        private int number;
        public int Number
        {
            get { return number; }
            set { SetProperty(ref number, value); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        /// <summary>
        /// SetProperty compares arrays by reference, so editing an element in place raises nothing;
        /// only assigning a different array notifies.
        /// </summary>
        private string[] director;
        public string[] Director
        {
            get { return director; }
            set { SetProperty(ref director, value); }
        }

        private string[] guestStars;
        public string[] GuestStars
        {
            get { return guestStars; }
            set { SetProperty(ref guestStars, value); }
        }

        private string[] writer;
        public string[] Writer
        {
            get { return writer; }
            set { SetProperty(ref writer, value); }
        }

        private string overview;
        public string Overview
        {
            get { return overview; }
            set { SetProperty(ref overview, value); }
        }

        private double rating;
        public double Rating
        {
            get { return rating; }
            set { SetProperty(ref rating, value); }
        }

        private BannerBaseModel image;
        public BannerBaseModel Image
        {
            get { return image; }
            set { SetProperty(ref image, value); }
        }
    }
}

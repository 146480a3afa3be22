using SeriesManager.Enum;
using SeriesManager.Model.Banner;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SeriesManager.Model
{
    /// <summary>
    /// A TV series with its seasons, actors and banners, and the user's subscription.
    /// </summary>
    public class SeriesModel : BindableBase
    {
        public SeriesModel(int id)
        {
            ID = id;
            Actors = new ObservableCollection<ActorModel>();
            Seasons = new ObservableCollection<SeasonModel>();
            FanArtBanners = new ObservableCollection<FanArtBannerModel>();
            PosterBanners = new ObservableCollection<PosterBannerModel>();
            SeasonBanners = new ObservableCollection<SeasonBannerModel>();
            WideBanners = new ObservableCollection<WideBannerModel>();
        }

        /// <summary>
        /// TVDB's series ID.
        /// </summary>
        public int ID { get; private set; }

        public ObservableCollection<ActorModel> Actors { get; private set; }

        public ObservableCollection<SeasonModel> Seasons { get; private set; }

        public ObservableCollection<FanArtBannerModel> FanArtBanners { get; private set; }

        public ObservableCollection<PosterBannerModel> PosterBanners { get; private set; }

        public ObservableCollection<SeasonBannerModel> SeasonBanners { get; private set; }

        public ObservableCollection<WideBannerModel> WideBanners { get; private set; }

        private Languages language;
        public Languages Language
        {
            get { return language; }
            set { SetProperty(ref language, value); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        private double rating;
        public double Rating
        {
            get { return rating; }
            set { SetProperty(ref rating, value); }
        }

        private int ratingCount;
        public int RatingCount
        {
            get { return ratingCount; }
            set { SetProperty(ref ratingCount, value); }
        }

        private TimeSpan airTime;
        /// <summary>
        /// Time of day the episodes air.
        /// </summary>
        public TimeSpan AirTime
        {
            get { return airTime; }
            set { SetProperty(ref airTime, value); }
        }

        private DayOfWeek airDay;
        public DayOfWeek AirDay
        {
            get { return airDay; }
            set { SetProperty(ref airDay, value); }
        }

        private DateTime firstAired;
        public DateTime FirstAired
        {
            get { return firstAired; }
            set { SetProperty(ref firstAired, value); }
        }

        private byte runtime;
        /// <summary>
        /// Minutes an episode runs.
        /// </summary>
        public byte Runtime
        {
            get { return runtime; }
            set { SetProperty(ref runtime, value); }
        }

        private string[] genre;
        public string[] Genre
        {
            get { return genre; }
            set { SetProperty(ref genre, value); }
        }

        private string network;
        public string Network
        {
            get { return network; }
            set { SetProperty(ref network, value); }
        }

        private string overview;
        public string Overview
        {
            get { return overview; }
            set { SetProperty(ref overview, value); }
        }

        private bool active;
        /// <summary>
        /// True while the series is continuing.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { SetProperty(ref active, value); }
        }

        private string imdbID;
        public string ImdbID
        {
            get { return imdbID; }
            set { SetProperty(ref imdbID, value); }
        }

        private FanArtBannerModel fanArt;
        /// <summary>
        /// The fan art chosen as the series' background.
        /// </summary>
        public FanArtBannerModel FanArt
        {
            get { return fanArt; }
            set { SetProperty(ref fanArt, value); }
        }

        private bool subscription;
        /// <summary>
        /// True while the user follows the series.
        /// </summary>
        public bool Subscription
        {
            get { return subscription; }
            set { SetProperty(ref subscription, value); }
        }

        /// <summary>
        /// The best-rated poster, or null without posters.
        /// </summary>
        public PosterBannerModel Poster
        {
            get { return PosterBanners.OrderByDescending(P => P.Rating).FirstOrDefault(); }
        }

        /// <summary>
        /// The episodes marked watched.
        /// </summary>
        public IEnumerable<EpisodeModel> Watched
        {
            get { return Episodes.Where(E => E.State == WatchState.Watched); }
        }

        /// <summary>
        /// The episodes airing today.
        /// </summary>
        public IEnumerable<EpisodeModel> AirToday
        {
            get { return AirBetween(DateTime.Today.AddDays(-1), DateTime.Today); }
        }

        /// <summary>
        /// The episodes airing after today, within the next 7 days.
        /// </summary>
        public IEnumerable<EpisodeModel> AirWeek
        {
            get { return AirBetween(DateTime.Today, DateTime.Today.AddDays(7)); }
        }

        /// <summary>
        /// The episodes airing after the next 7 days, within the next month.
        /// </summary>
        public IEnumerable<EpisodeModel> AirMonth
        {
            get { return AirBetween(DateTime.Today.AddDays(7), DateTime.Today.AddMonths(1)); }
        }

        /// <summary>
        /// The episodes airing after the next month, within the next year.
        /// </summary>
        public IEnumerable<EpisodeModel> AirYear
        {
            get { return AirBetween(DateTime.Today.AddMonths(1), DateTime.Today.AddYears(1)); }
        }

        /// <summary>
        /// The episodes airing after the next year or on no known date.
        /// </summary>
        public IEnumerable<EpisodeModel> AirOther
        {
            get { return Episodes.Where(E => E.FirstAired == default(DateTime) || E.FirstAired.Date > DateTime.Today.AddYears(1)); }
        }

        private IEnumerable<EpisodeModel> Episodes
        {
            get { return Seasons.SelectMany(S => S.Episodes); }
        }

        /// <summary>
        /// The episodes whose air date is after <paramref name="after"/> and not after <paramref name="until"/>.
        /// </summary>
        private IEnumerable<EpisodeModel> AirBetween(DateTime after, DateTime until)
        {
            return Episodes.Where(E => E.FirstAired.Date > after && E.FirstAired.Date <= until);
        }
    }
}

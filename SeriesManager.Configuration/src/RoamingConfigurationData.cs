/*
 * Mirrors subscriptions, episode watch states and the chosen fan-art ID of series into Windows
 * roaming settings, using one container per subscribed series, named by its ID. Load copies those
 * containers back onto the models while the loading flag mutes the change handlers, so restored
 * values are not written back. Activate hooks series, season-list, episode-list and episode
 * events, after which changes to Subscription, FanArt or an episode's State go to the matching
 * container. Seasons or episodes added later get their stored state applied and are hooked as
 * well.
 */
using System.Collections.Specialized;
using SeriesManager.Model;
using Windows.Storage;
using System.ComponentModel;
using SeriesManager.Model.Banner;
using SeriesManager.Enum;
namespace SeriesManager.Configuration
{
    public class RoamingConfigurationData : IConfigurationData
    {
        public void Activate(SeriesModel[] seriesCollection)
        {
            foreach (SeriesModel series in seriesCollection)
            {
                // Removing the handler before adding it means calling Activate again on the same
                // series does not attach it twice.
                series.PropertyChanged -= series_PropertyChanged;
                series.PropertyChanged += series_PropertyChanged;
                series.Seasons.CollectionChanged -= Seasons_CollectionChanged;
                series.Seasons.CollectionChanged += Seasons_CollectionChanged;

                foreach (SeasonModel season in series.Seasons)
                {
                    season.Episodes.CollectionChanged -= Episodes_CollectionChanged;
                    season.Episodes.CollectionChanged += Episodes_CollectionChanged;

                    foreach (EpisodeModel episode in season.Episodes)
                    {
                        episode.PropertyChanged -= episode_PropertyChanged;
                        episode.PropertyChanged += episode_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Only added items matter here: a new episode first takes its roamed state, and is hooked
        /// afterwards so that applying that state raises no write-back.
        /// </summary>
        private void Episodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (EpisodeModel episode in e.NewItems)
                {
                    SetEpisodeState(episode);
                    episode.PropertyChanged += episode_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// A new season brings its episodes with it, so each one is restored and hooked, and its
        /// episode list is watched for later additions.
        /// </summary>
        private void Seasons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (SeasonModel season in e.NewItems)
                {
                    foreach (EpisodeModel episode in season.Episodes)
                    {
                        SetEpisodeState(episode);
                        episode.PropertyChanged += episode_PropertyChanged;
                    }

                    season.Episodes.CollectionChanged += Episodes_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Set only for the length of Load; while it is true, both property handlers return at
        /// once.
        /// </summary>
        bool loading = false;
        void episode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (loading)
            {
                return;
            }

            // An episode's state is stored only if its series already has a container, so
            // unsubscribed series never reach roaming settings. For series ID 42 and watched
            // episode 7, container "42" gets Values["7"] = true.
            if (e.PropertyName == "State")
            {
                EpisodeModel episode = (EpisodeModel)sender;
                if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(episode.Season.Series.ID.ToString()))
                {
                    Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[episode.Season.Series.ID.ToString()].Values[episode.ID.ToString()] = episode.State == WatchState.Watched;
                }
            }
        }
        void series_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (loading)
            {
                return;
            }

            if (e.PropertyName == "Subscription")
            {
                SeriesModel series = (SeriesModel)sender;
                // Subscribing creates the container and seeds it with one entry per episode in
                // series.Watched. Unsubscribing deletes the whole container, including any fan-art
                // entry.
                if (series.Subscription)
                {
                    // An existing container is left as it is, so subscribing again does not
                    // overwrite stored entries.
                    if (!Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(series.ID.ToString()))
                    {
                        Windows.Storage.ApplicationData.Current.RoamingSettings.CreateContainer(series.ID.ToString(), ApplicationDataCreateDisposition.Always);

                        foreach (EpisodeModel episode in series.Watched)
                        {
                            if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(series.ID.ToString()))
                            {
                                Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[series.ID.ToString()].Values[episode.ID.ToString()] = episode.State == WatchState.Watched;
                            }
                        }
                    }
                }
                else
                {
                    if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(series.ID.ToString()))
                    {
                        Windows.Storage.ApplicationData.Current.RoamingSettings.DeleteContainer(series.ID.ToString());
                    }
                }
            }
            else if (e.PropertyName == "FanArt")
            {
                SeriesModel series = (SeriesModel)sender;
                // A null FanArt leaves the stored "fanart" value unchanged, and without a
                // container nothing is stored.
                if (series.FanArt != null && Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(series.ID.ToString()))
                {
                    Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[series.ID.ToString()].Values["fanart"] = series.FanArt.ID;
                }
            }
        }

        /// <summary>
        /// Only property handlers are removed; season-list and episode-list collection handlers
        /// stay attached.
        /// </summary>
        public void Deactivate(SeriesModel[] seriesCollection)
        {
            foreach (SeriesModel series in seriesCollection)
            {
                series.PropertyChanged -= series_PropertyChanged;
                foreach (SeasonModel season in series.Seasons)
                {
                    foreach (EpisodeModel episode in season.Episodes)
                    {
                        episode.PropertyChanged -= episode_PropertyChanged;
                    }
                }
            }
        }

        public void Load(SeriesModel[] seriesCollection)
        {
            loading = true;

            foreach (SeriesModel series in seriesCollection)
            {
                // Having a container is what marks a series as subscribed; series without one keep
                // their current values.
                if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(series.ID.ToString()))
                {
                    series.Subscription = true;
                    if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[series.ID.ToString()].Values.ContainsKey("fanart"))
                    {
                        // The stored entry holds only the fan-art ID, so a new banner model for
                        // the series is built around it.
                        series.FanArt = new FanArtBannerModel(series.ID);
                        series.FanArt.ID = (int)Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[series.ID.ToString()].Values["fanart"];
                    }
                    foreach (SeasonModel season in series.Seasons)
                    {
                        foreach (EpisodeModel episode in season.Episodes)
                        {
                            SetEpisodeState(episode);
                        }
                    }
                }
            }

            loading = false;
        }

        /// <summary>
        /// Episodes with no stored entry keep their current state; a stored true becomes Watched
        /// and false becomes Unwatched.
        /// </summary>
        private void SetEpisodeState(EpisodeModel episode)
        {
            if (Windows.Storage.ApplicationData.Current.RoamingSettings.Containers.ContainsKey(episode.Season.Series.ID.ToString()) &&
                Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[episode.Season.Series.ID.ToString()].Values.ContainsKey(episode.ID.ToString()))
            {
                episode.State = (bool)Windows.Storage.ApplicationData.Current.RoamingSettings.Containers[episode.Season.Series.ID.ToString()].Values[episode.ID.ToString()] ? WatchState.Watched : WatchState.Unwatched;
            }
        }
    }
}

/*
 * Checks how RoamingConfigurationData mirrors a series into a roaming container named by its ID.
 * Watched flags are keyed by episode ID, the chosen fan art is stored under "fanart", and the
 * container is removed on unsubscribe. Series builds series 7 with one season whose episodes carry
 * the given IDs, and Stored reads container 7 through ApplicationData.Current, so each test first
 * sets up a fresh data folder. The second test also covers reloading after a restart and episodes
 * that arrive after Activate.
 */
using SeriesManager.Configuration;
using SeriesManager.Enum;
using SeriesManager.Model;
using SeriesManager.Model.Banner;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Windows.Storage;
using Xunit;

namespace SeriesManager.Tests
{
    public class RoamingConfigurationDataTests
    {
        private static SeriesModel Series(params int[] episodeIDs)
        {
            var series = new SeriesModel(7);
            var season = new SeasonModel(70, series) { Number = 1 };
            foreach (int id in episodeIDs)
                season.Episodes.Add(new EpisodeModel(id, season, DateTime.Today));
            series.Seasons.Add(season);
            return series;
        }

        private static ApplicationDataContainerSettings Stored
        {
            get { return ApplicationData.Current.RoamingSettings.Containers["7"].Values; }
        }

        [Fact]
        public void SubscribingMarkingAndFanArtAreStoredUntilUnsubscribed()
        {
            AppDataFolder.Fresh();
            var series = Series(700, 701);
            ObservableCollection<EpisodeModel> episodes = series.Seasons[0].Episodes;
            episodes[0].State = WatchState.Watched;
            var configuration = new RoamingConfigurationData();
            // Load runs before Activate, the same order the restart test uses.
            configuration.Load(new[] { series });
            configuration.Activate(new[] { series });

            series.Subscription = true;
            // Subscribing writes the watched state of 700 at once, while the unwatched 701 gets no
            // key.
            Assert.Equal(true, Stored["700"]);
            Assert.False(Stored.ContainsKey("701"));

            episodes[1].State = WatchState.Watched;
            episodes[0].State = WatchState.Unwatched;
            series.FanArt = new FanArtBannerModel(7) { ID = 42 };
            // Once the series is subscribed, each change is written as it happens: 701 becomes
            // true, 700 flips to false, and fanart holds the banner ID 42.
            Assert.Equal(true, Stored["701"]);
            Assert.Equal(false, Stored["700"]);
            Assert.Equal(42, Stored["fanart"]);

            series.Subscription = false;
            // Unsubscribing deletes the whole container.
            Assert.False(ApplicationData.Current.RoamingSettings.Containers.ContainsKey("7"));
        }

        [Fact]
        public void AfterRestartLoadRestoresWithoutWritingAndDeactivateStopsStoring()
        {
            string folder = AppDataFolder.Fresh();
            var before = Series(700, 701, 702);
            new RoamingConfigurationData().Activate(new[] { before });
            before.Subscription = true;
            before.FanArt = new FanArtBannerModel(7) { ID = 42 };
            before.Seasons[0].Episodes[1].State = WatchState.Watched;
            before.Seasons[0].Episodes[2].State = WatchState.Watched;

            // A new ApplicationData over the same folder reads back what was written, the way a
            // restart would.
            ApplicationData.Current = new ApplicationData(folder);
            string file = Path.Combine(folder, "roaming.json");
            // The write time of roaming.json is saved so the test can prove that Load and Activate
            // restore the state without writing the file.
            DateTime written = File.GetLastWriteTimeUtc(file);
            var series = new SeriesModel(7);
            var configuration = new RoamingConfigurationData();
            configuration.Load(new[] { series });
            configuration.Activate(new[] { series });
            Assert.True(series.Subscription);
            Assert.Equal(42, series.FanArt.ID);
            Assert.Equal(written, File.GetLastWriteTimeUtc(file));

            // Seasons and episodes arrive after Activate, as TVDB fills a series.
            var season = new SeasonModel(70, series);
            var unwatched = new EpisodeModel(700, season, DateTime.Today);
            var watched = new EpisodeModel(701, season, DateTime.Today);
            season.Episodes.Add(unwatched);
            season.Episodes.Add(watched);
            series.Seasons.Add(season);
            var late = new EpisodeModel(702, season, DateTime.Today);
            season.Episodes.Add(late);
            // Episodes added after Activate take their stored state. 701 and 702 were saved as
            // watched, including 702, which is added after the season is attached.
            Assert.Equal(WatchState.Unwatched, unwatched.State);
            Assert.Equal(WatchState.Watched, watched.State);
            Assert.Equal(WatchState.Watched, late.State);
            unwatched.State = WatchState.Watched;
            // Changes to episodes that arrived late are still stored.
            Assert.Equal(true, Stored["700"]);

            // After Deactivate, neither the episode change nor unsubscribing reaches storage, so
            // 702 keeps true and the container remains.
            configuration.Deactivate(new[] { series });
            late.State = WatchState.Unwatched;
            series.Subscription = false;
            Assert.Equal(true, Stored["702"]);
        }
    }
}

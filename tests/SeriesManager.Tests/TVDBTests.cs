/*
 * Checks the TVDB client against TvdbService, which each test starts before it gets a fresh data
 * folder. Search, Update and Load are expected to cache each series as a per-language XML file
 * under Local/<id>. Later calls fill models from that cache while TvdbService.Unreachable keeps
 * the service down. Cached checks for such a file, and Subscribe marks a series as subscribed by
 * creating its roaming container.
 */
using SeriesManager.API;
using SeriesManager.Enum;
using SeriesManager.Model;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Xunit;

namespace SeriesManager.Tests
{
    public class TVDBTests
    {
        private readonly TVDB api = new TVDB();

        public TVDBTests()
        {
            TvdbService.Start();
            AppDataFolder.Fresh();
        }

        private static bool Cached(int id, string file = "en.xml")
        {
            return File.Exists(Path.Combine(ApplicationData.Current.LocalFolder.Path, id.ToString(), file));
        }

        private static void Subscribe(int id)
        {
            // Always creates the container if it is absent and otherwise opens the existing one.
            ApplicationData.Current.RoamingSettings.CreateContainer(id.ToString(), ApplicationDataCreateDisposition.Always);
        }

        [Fact]
        public async Task SearchGivesTheMatchingSeriesOfTheLanguageFilledAndCached()
        {
            // Matching ignores case, so "LIGHT" finds both series. The results are sorted by ID
            // for the asserts.
            var found = (await api.Search("LIGHT", Languages.English)).OrderBy(S => S.ID).ToList();

            Assert.Equal(new[] { "Harbour Lights", "Lighthouse Keepers" }, found.Select(S => S.Name));
            SeriesModel series = found[0];
            // Search results come fully filled: the overview, two seasons of two episodes each,
            // the actors, the banner counts and fan art 1001.
            Assert.StartsWith("A harbour master's daughter", series.Overview);
            Assert.Equal(new[] { 2, 2 }, series.Seasons.Select(S => S.Episodes.Count));
            Assert.Equal(new[] { "Mira Holt", "Owen Pike" }, series.Actors.Select(A => A.Name));
            Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { series.FanArtBanners.Count, series.PosterBanners.Count, series.SeasonBanners.Count, series.WideBanners.Count });
            Assert.Equal(1001, series.FanArt.ID);
            Assert.True(Cached(80101) && Cached(80102));

            // A German search returns only the matching series with its German episode text, and
            // caches de.xml next to en.xml.
            SeriesModel german = Assert.Single(await api.Search("hafen", Languages.German));
            Assert.Equal("Die Lampe erlischt.", german.Seasons[0].Episodes[0].Overview);
            Assert.True(Cached(80101, "de.xml"));
        }

        [Fact]
        public async Task SearchGivesNothingForABlankQueryOrWithoutTheService()
        {
            // A query of only whitespace gives no results.
            Assert.Empty(await api.Search(" \t", Languages.English));
            // While the service is unreachable, Search also returns an empty result instead of
            // throwing.
            await TvdbService.Unreachable(async () => Assert.Empty(await api.Search("light", Languages.English)));
        }

        [Fact]
        public async Task UpdateDownloadsOnceAndThenFillsFromTheCache()
        {
            var failed = new SeriesModel(80102);
            // A failed first Update leaves the model untouched, with no name and no seasons.
            await TvdbService.Unreachable(() => api.Update(failed));
            Assert.Null(failed.Name);
            Assert.Empty(failed.Seasons);

            await api.Update(new SeriesModel(80102));
            var cached = new SeriesModel(80102);
            // After one successful Update, a new model fills from the cache even with the service
            // down, giving three episodes in total.
            await TvdbService.Unreachable(() => api.Update(cached));
            Assert.Equal("Lighthouse Keepers", cached.Name);
            Assert.Equal(3, cached.Seasons.Sum(S => S.Episodes.Count));
        }

        [Fact]
        public async Task LoadGivesTheCachedSeriesOfTheLanguageAndDownloadsSubscribedOnes()
        {
            // Series 80101 is cached only in German. An English Load then lists just the
            // subscribed 80102 and downloads it, while a German Load finds 80101 under its German
            // title.
            await api.Update(new SeriesModel(80101) { Language = Languages.German });
            Subscribe(80102);
            // Marks 802012 as watched in the roaming container before Load, and Load must apply
            // it.
            ApplicationData.Current.RoamingSettings.Containers["80102"].Values["802012"] = true;

            SeriesModel subscribed = Assert.Single(await api.Load(Languages.English));
            Assert.Equal("Lighthouse Keepers", subscribed.Name);
            Assert.True(subscribed.Subscription);
            Assert.Equal(802012, Assert.Single(subscribed.Watched).ID);
            Assert.True(Cached(80102));
            Assert.Contains(await api.Load(Languages.German), S => S.Name == "Hafenlichter");
        }

        [Fact]
        public async Task ClearDropsTheCacheOfUnsubscribedSeriesOnly()
        {
            await api.Update(new SeriesModel(80101));
            await api.Update(new SeriesModel(80102));
            Subscribe(80101);

            // Clear keeps the cache of the subscribed 80101 and deletes the whole folder of 80102.
            await api.Clear();

            Assert.True(Cached(80101));
            Assert.False(Directory.Exists(Path.Combine(ApplicationData.Current.LocalFolder.Path, "80102")));
        }

        [Fact]
        public async Task DownloadImageFetchesTheBannerIntoTheLocalFolderOnce()
        {
            var series = new SeriesModel(80101);
            await api.Update(series);

            await series.Poster.DownloadImage();
            // A second download with the service down must not throw, because the file already
            // exists. Source then points at the local file.
            await TvdbService.Unreachable(() => series.Poster.DownloadImage());

            Assert.True(Cached(80101, "posters/80101-2.jpg"));
            Assert.Equal(Path.Combine(ApplicationData.Current.LocalFolder.Path, "80101", "posters/80101-2.jpg"), series.Poster.Source);
        }
    }
}

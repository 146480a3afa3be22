/*
 * End-to-end checks that drive the running app through its view-model commands and then assert on
 * the page that became current, on the roaming subscription containers, or on the episode lists
 * held by AppX.Instance. The constructor points ApplicationData.Current at the session's data
 * before each test, so Subscribed reads the same roaming settings the app writes. HarbourLights is
 * the common entry point: it goes to the subscriptions page and opens series 80101, returning that
 * series page for later commands. Tests that need a fresh process or launch arguments use
 * AppSession.Prepared and AppSession.Run and match the returned output as text.
 */
using SeriesManager.Enum;
using SeriesManager.Model;
using SeriesManager.ViewModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace SeriesManager.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Tests reach the app only through AppSession.Instance, and most begin with a navigation
        /// command so they do not depend on which page is showing.
        /// </summary>
        private readonly AppSession app = AppSession.Instance;

        public AppTests()
        {
            // RoamingConfigurationDataTests and TVDBTests also replace ApplicationData.Current, so
            // it is reset here to the app's own data before each test.
            ApplicationData.Current = app.Data;
        }

        /// <summary>
        /// Builds the click arguments that the list commands (OpenCommand, SeasonCommand,
        /// EpisodeCommand) take, with the clicked item as ClickedItem.
        /// </summary>
        private static ItemClickEventArgs Click(object item)
        {
            return new ItemClickEventArgs { ClickedItem = item };
        }

        /// <summary>
        /// A series counts as subscribed when a roaming container keyed by its ID string exists, so
        /// unsubscribing is expected to delete that container.
        /// </summary>
        private static bool Subscribed(string id)
        {
            return ApplicationData.Current.RoamingSettings.Containers.ContainsKey(id);
        }

        /// <summary>
        /// Opens Harbour Lights from the subscriptions page.
        /// </summary>
        private SeriesViewModel HarbourLights()
        {
            app.Bar.SubscriptionCommand.Execute(null);
            // The cast relies on SubscriptionCommand replacing app.Page before it returns, and
            // Single throws if 80101 is missing from the list or listed twice.
            var subscriptions = (SubscriptionViewModel)app.Page;
            subscriptions.OpenCommand.Execute(Click(subscriptions.Series.Single(S => S.ID == 80101)));
            return (SeriesViewModel)app.Page;
        }

        [Fact]
        public void ColdStartShowsTheSplashLoadsAndListsTheSubscribedSeries()
        {
            // On a cold start the splash window comes first, then the frame window, then the
            // subscriptions page inside the frame. Only 80101 is cached, loaded and listed, and
            // app.Marked holds 801011.
            Assert.Equal(new[] { "window: SplashView SplashViewModel", "window: FrameView FrameViewModel", "frame: SubscriptionView SubscriptionViewModel" }, app.Printed);
            Assert.Equal(new[] { "80101" }, app.Cached);
            SeriesModel series = Assert.Single(app.Loaded);
            Assert.Equal("Harbour Lights", series.Name);
            Assert.Equal(new[] { 80101 }, app.Listed);
            Assert.Equal(new[] { 801011 }, app.Marked);
        }

        [Fact]
        public void StartWithASeriesIDShowsThatSeries()
        {
            // Prepared(false) gives a separate data folder for child runs. Run takes that folder,
            // a launch argument and the text fed to the run, and returns the printed output.
            string folder = AppSession.Prepared(false);

            Assert.EndsWith("frame: SeriesView SeriesViewModel 80101\nsuspended\n", AppSession.Run(folder, "80101", ""));
            // With 4242 as the launch argument, no series page may appear at all.
            Assert.DoesNotContain("SeriesView", AppSession.Run(folder, "4242", ""));
        }

        [Fact]
        public void OpeningASubscribedSeriesShowsItsPageAndBackReturns()
        {
            SeriesViewModel page = HarbourLights();
            // Assert.Same proves that the page shows the very object AppX.Instance.Current holds.
            Assert.Same(AppX.Instance.Current, page.Series);

            // Back must return to the subscriptions page that HarbourLights came from.
            page.BackCommand.Execute(null);
            Assert.IsType<SubscriptionViewModel>(app.Page);
        }

        [Fact]
        public void SubscribingStoresTheSeriesAddsItsComingEpisodesAndDownloadsItsPoster()
        {
            SeriesViewModel page = HarbourLights();
            // Unsubscribing first gives a known start, whatever state earlier tests left. Removal
            // must drop both the roaming container and the series' episodes from AirOther.
            page.UnsubscribeCommand.Execute(null);
            Assert.False(Subscribed("80101"));
            Assert.DoesNotContain(AppX.Instance.AirOther, E => E.Season.Series.ID == 80101);

            page.SubscribeCommand.Execute(null);
            Assert.True(Subscribed("80101"));
            // After subscribing, exactly 801021 and 801022 of this series are in AirOther. They
            // are sorted here because the list order is not part of the check.
            Assert.Equal(new[] { 801021, 801022 }, AppX.Instance.AirOther.Where(E => E.Season.Series.ID == 80101).Select(E => E.ID).OrderBy(I => I));
            // The poster is written in the background, so Until polls for 80101-2.jpg under
            // Local/80101/posters.
            AppSession.Until(() => File.Exists(Path.Combine(app.Folder, "Local", "80101", "posters", "80101-2.jpg")));
        }

        [Fact]
        public void WatchedMarksFromTheSeasonAndEpisodePagesAreThereAfterARestart()
        {
            SeriesViewModel series = HarbourLights();
            series.SeasonCommand.Execute(Click(series.Seasons.First()));
            var season = (SeasonViewModel)app.Page;
            // Marks the last episode of the first season watched on the season page, then opens
            // the first episode and marks it unwatched on its own page.
            season.WatchedCommand.Execute(season.Episodes.Last());
            season.EpisodeCommand.Execute(Click(season.Episodes.First()));
            ((EpisodeViewModel)app.Page).UnwatchedCommand.Execute(null);

            // Restarted reloads series 80101 from storage, so the states below come from what was
            // persisted rather than from the live objects.
            SeasonModel restored = app.Restarted(80101).Seasons.Single(S => S.Number == 1);
            // When sorted by number, episode 1 is unwatched and episode 2 is watched, and the
            // season must hold exactly these two.
            Assert.Equal(new[] { WatchState.Unwatched, WatchState.Watched }, restored.Episodes.OrderBy(E => E.Number).Select(E => E.State));
        }

        [Fact]
        public void ActorsPageShowsTheSeriesActorsAndAiringPageTheFiveLists()
        {
            HarbourLights().ActorCommand.Execute(null);
            Assert.Equal(new[] { "Mira Holt", "Owen Pike" }, ((ActorViewModel)app.Page).Actors.Select(A => A.Name));

            app.Bar.AirCommand.Execute(null);
            AppX lists = ((AirViewModel)app.Page).App;
            Assert.Contains(lists.AirOther, E => E.ID == 801021);
            // For this data, AirOther holds 801021 while the day, week, month and year lists are
            // all empty.
            Assert.Empty(lists.AirDay.Concat(lists.AirWeek).Concat(lists.AirMonth).Concat(lists.AirYear));
        }

        [Fact]
        public void FanArtChosenOnTheMediaDetailPageIsThereAfterARestart()
        {
            HarbourLights().MediaCommand.Execute(null);
            var media = (MediaViewModel)app.Page;
            // Single requires exactly one fan-art banner with ID 1006 on the series.
            media.OpenCommand.Execute(Click(media.Series.FanArtBanners.Single(B => B.ID == 1006)));
            ((MediaDetailViewModel)app.Page).ChooseCommand.Execute(null);

            // Choosing must set the current series' FanArt at once and must also survive a
            // restart.
            Assert.Equal(1006, AppX.Instance.Current.FanArt.ID);
            Assert.Equal(1006, app.Restarted(80101).FanArt.ID);
        }

        [Fact]
        public async Task SearchFindsSeriesInTheAppsLanguageThatOpenAndSubscribe()
        {
            app.Bar.SearchCommand.Execute(null);
            var search = (SearchViewModel)app.Page;
            // With no query set, Search must return no results.
            await search.Search();
            Assert.Empty(search.Results);

            search.Query = "light";
            await search.Search();
            // The lower-case query "light" is expected to match both 80101 and 80102.
            Assert.Equal(new[] { 80101, 80102 }, search.Results.Select(S => S.ID).OrderBy(I => I));
            // Each result must be the same instance that AppX.Instance.Series holds, so
            // subscribing from search changes the app's shared model.
            Assert.All(search.Results, S => Assert.Same(AppX.Instance.Series.Single(K => K.ID == S.ID), S));

            search.OpenCommand.Execute(Click(search.Results.Single(S => S.ID == 80102)));
            ((SeriesViewModel)app.Page).SubscribeCommand.Execute(null);
            Assert.True(Subscribed("80102"));
        }

        [Fact]
        public void SettingsChangeThemeAndLanguageWhichPersistAndUpdateTheSubscribedSeries()
        {
            app.Bar.SettingsCommand.Execute(null);
            // SettingsCommand shows a flyout whose content's DataContext is the settings view
            // model.
            var settings = (SettingsViewModel)((FrameworkElement)SettingsFlyout.Shown.Content).DataContext;
            SettingsPane.Show();
            // The settings pane must also list a command with that view model's label.
            Assert.Contains(SettingsPane.GetForCurrentView().Commands, C => C.Label == settings.Label);

            settings.Theme = ElementTheme.Light;
            settings.Language = Languages.German;
            SeriesModel series = AppX.Instance.Series.Single(S => S.ID == 80101);
            // Changing the language reloads the subscribed series, so its name switches to the
            // German title later and has to be polled.
            AppSession.Until(() => series.Name == "Hafenlichter");
            // A new ApplicationData over the same folder reads what was written to disk, which
            // shows that both enum values are stored by name.
            var stored = new ApplicationData(app.Folder).RoamingSettings.Values;
            Assert.Equal(new object[] { "Light", "German" }, new[] { stored["Theme"], stored["Language"] });

            settings.Language = Languages.English;
            AppSession.Until(() => series.Name == "Harbour Lights");
            // Hide closes the flyout and leaves SettingsFlyout.Shown null.
            settings.Hide.Execute(null);
            Assert.Null(SettingsFlyout.Shown);
        }

        [Fact]
        public void NavigationBarReachesTheTopPagesAndItsStateIsSharedByAllPages()
        {
            FrameViewModel bar = app.Bar;
            bar.AirCommand.Execute(null);
            Assert.IsType<AirViewModel>(app.Page);
            bar.SearchCommand.Execute(null);
            Assert.IsType<SearchViewModel>(app.Page);
            bar.SubscriptionCommand.Execute(null);

            var page = (ViewModelBase)app.Page;
            page.NavigationBarIsOpen = true;
            // Opening the bar from the page is seen on FrameViewModel, and navigating elsewhere
            // closes it for the old page too.
            Assert.True(bar.NavigationBarIsOpen);
            bar.AirCommand.Execute(null);
            Assert.False(page.NavigationBarIsOpen);
        }

        [Fact]
        public void SuspendSavesTheSessionResumeRerunsThePageAndTheNextStartIsTerminated()
        {
            app.Bar.SubscriptionCommand.Execute(null);
            bool reloaded = false;
            ((SubscriptionViewModel)app.Page).PropertyChanged += (sender, e) => reloaded |= e.PropertyName == "Series";
            // Suspend must write _sessionState.xml in Local, and resume must run the current page
            // again so that it raises a Series change.
            app.Send("suspend");
            AppSession.Until(() => File.Exists(Path.Combine(app.Folder, "Local", "_sessionState.xml")));
            app.Send("resume");
            AppSession.Until(() => reloaded);

            string folder = AppSession.Prepared(false);
            // A separate run that is suspended through its input leaves the session file behind.
            // The next run is then expected to start as after a termination and still show the
            // subscriptions page.
            AppSession.Run(folder, "", "suspend\n");
            Assert.True(File.Exists(Path.Combine(folder, "Local", "_sessionState.xml")));
            Assert.Contains("frame: SubscriptionView SubscriptionViewModel", AppSession.Run(folder, "", ""));
        }
    }
}

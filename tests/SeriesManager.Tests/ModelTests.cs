/*
 * Checks the views that SeriesModel derives from its episodes (the watched list, the air-date
 * buckets and the best poster), and the change notifications of the models. SeriesAiring builds
 * one series with a single season whose episodes are numbered from 1 in argument order, with IDs
 * from 100. Numbers then reports which episodes a view contains.
 */
using SeriesManager.Enum;
using SeriesManager.Model;
using SeriesManager.Model.Banner;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SeriesManager.Tests
{
    public class ModelTests
    {
        private static SeriesModel SeriesAiring(params DateTime[] firstAired)
        {
            var series = new SeriesModel(1);
            var season = new SeasonModel(10, series) { Number = 1 };
            for (int i = 0; i < firstAired.Length; i++)
                season.Episodes.Add(new EpisodeModel(100 + i, season, firstAired[i]) { Number = i + 1 });
            series.Seasons.Add(season);
            return series;
        }

        private static int[] Numbers(IEnumerable<EpisodeModel> episodes)
        {
            // Sorting the numbers means the asserts do not depend on the order in which each view
            // yields episodes.
            return episodes.Select(E => E.Number).OrderBy(N => N).ToArray();
        }

        [Fact]
        public void WatchedHoldsExactlyTheWatchedEpisodes()
        {
            SeriesModel series = SeriesAiring(DateTime.Today, DateTime.Today, DateTime.Today);
            series.Seasons[0].Episodes[0].State = WatchState.Watched;
            series.Seasons[0].Episodes[2].State = WatchState.Watched;

            Assert.Equal(new[] { 1, 3 }, Numbers(series.Watched));
        }

        [Fact]
        public void ComingEpisodesSplitByAirDateAndAiredOnesAreLeftOut()
        {
            DateTime today = DateTime.Today;
            // Episode n gets the n-th date, so episode 1 aired yesterday and episode 10 has the
            // default date.
            SeriesModel series = SeriesAiring(today.AddDays(-1), today, today.AddDays(1), today.AddDays(7),
                today.AddDays(8), today.AddMonths(1), today.AddMonths(2), today.AddYears(1), today.AddYears(2), default(DateTime));

            // Yesterday is in no list and today alone is AirToday. Up to seven days ahead is
            // AirWeek, from day eight to one month is AirMonth, and from two months to one year is
            // AirYear. Two years ahead or no date at all goes to AirOther.
            Assert.Equal(new[] { 2 }, Numbers(series.AirToday));
            Assert.Equal(new[] { 3, 4 }, Numbers(series.AirWeek));
            Assert.Equal(new[] { 5, 6 }, Numbers(series.AirMonth));
            Assert.Equal(new[] { 7, 8 }, Numbers(series.AirYear));
            Assert.Equal(new[] { 9, 10 }, Numbers(series.AirOther));
        }

        [Fact]
        public void PosterIsTheBestRatedPoster()
        {
            var series = new SeriesModel(1);
            // Poster is null when the series has no banners.
            Assert.Null(series.Poster);
            series.PosterBanners.Add(new PosterBannerModel(1) { ID = 1, Rating = 6 });
            series.PosterBanners.Add(new PosterBannerModel(1) { ID = 2, Rating = 9 });
            series.PosterBanners.Add(new PosterBannerModel(1) { ID = 3, Rating = 7 });

            // The highest Rating wins: 9 beats 7 and 6, so banner 2 is chosen.
            Assert.Equal(2, series.Poster.ID);
        }

        [Fact]
        public void StateSubscriptionAndFanArtRaiseChangeNotification()
        {
            SeriesModel series = SeriesAiring(DateTime.Today);
            EpisodeModel episode = series.Seasons[0].Episodes[0];
            var changed = new List<string>();
            series.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            episode.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Setting State to the value it already has raises nothing. The real change and each
            // of the two series setters raise exactly one notification.
            episode.State = WatchState.Unwatched;
            episode.State = WatchState.Watched;
            series.Subscription = true;
            series.FanArt = new FanArtBannerModel(1);

            Assert.Equal(new[] { "State", "Subscription", "FanArt" }, changed);
        }
    }
}

/*
 * Checks the ordering rules of the episode, season, series and banner comparers on small
 * hand-built models, with numbers and dates chosen so that each rule gives a different sequence.
 */
using SeriesManager.Model;
using SeriesManager.Model.Banner;
using SeriesManager.Model.Comparer;
using System;
using System.Linq;
using Xunit;

namespace SeriesManager.Tests
{
    public class ComparerTests
    {
        [Fact]
        public void EpisodesOrderBySeasonThenNumberOrByAirDate()
        {
            var series = new SeriesModel(1);
            var first = new SeasonModel(1, series) { Number = 1 };
            var second = new SeasonModel(2, series) { Number = 2 };
            var s1e2 = new EpisodeModel(12, first, new DateTime(2020, 1, 9)) { Number = 2 };
            var s1e10 = new EpisodeModel(110, first, new DateTime(2020, 1, 1)) { Number = 10 };
            var s2e1 = new EpisodeModel(21, second, new DateTime(2020, 1, 5)) { Number = 1 };
            var episodes = new[] { s2e1, s1e10, s1e2 };

            // The default order is by season number, then episode number compared as numbers (2
            // before 10 in season 1, then season 2). With true it orders by air date instead: 1,
            // 5, then 9 January.
            Assert.Equal(new[] { s1e2, s1e10, s2e1 }, episodes.OrderBy(E => E, new EpisodeComparer()));
            Assert.Equal(new[] { s1e10, s2e1, s1e2 }, episodes.OrderBy(E => E, new EpisodeComparer(true)));
        }

        [Fact]
        public void SeasonsSeriesAndBannersOrderAsTheirCommentsSay()
        {
            var series = new SeriesModel(1) { Name = "Beta" };
            Assert.True(new SeasonComparer().Compare(new SeasonModel(1, series) { Number = 0 }, new SeasonModel(2, series) { Number = 1 }) < 0);

            Assert.True(new SeriesComparer().Compare(new SeriesModel(2) { Name = "Alpha" }, series) < 0);
            // A series with no name compares as exactly 1 against a named one, so unnamed series
            // sort after it.
            Assert.Equal(1, new SeriesComparer().Compare(new SeriesModel(3), series));

            // The lower rating sorts first: 2 before 8.
            Assert.True(new BannerBaseComparer().Compare(new BannerBaseModel(1) { Rating = 2 }, new BannerBaseModel(1) { Rating = 8 }) < 0);
        }
    }
}

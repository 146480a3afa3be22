/*
 * Backs the season page. OnNavigatedTo finds the season by ID across all series in AppX, and
 * Episodes returns a sorted snapshot of it. The watch commands take the episode itself as their
 * parameter, while EpisodeCommand navigates with the clicked episode's ID.
 */
using SeriesManager.Enum;
using SeriesManager.Model;
using SeriesManager.Model.Comparer;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// A season (parameter: its ID) with its episodes, marked watched or unwatched.
    /// </summary>
    public class SeasonViewModel : ViewModelBase {
        private SeasonModel season;

        public SeasonViewModel() {
            EpisodeCommand = new DelegateCommand<ItemClickEventArgs>(E => NavigationService.Navigate<EpisodeViewModel>(((EpisodeModel)E.ClickedItem).ID));
            WatchedCommand = new DelegateCommand<EpisodeModel>(E => E.State = WatchState.Watched);
            UnwatchedCommand = new DelegateCommand<EpisodeModel>(E => E.State = WatchState.Unwatched);
        }

        public SeasonModel Season {
            get { return season; }
            private set { SetProperty(ref season, value); }
        }

        /// <summary>
        /// The episodes by number.
        /// </summary>
        public IEnumerable<EpisodeModel> Episodes {
            // Builds a new list on each read, so an episode added to the season shows only after
            // Episodes is notified again. A null Season throws here.
            get { return Season.Episodes.OrderBy(E => E, new EpisodeComparer()).ToList(); }
        }

        public ICommand EpisodeCommand { get; private set; }

        public ICommand WatchedCommand { get; private set; }

        public ICommand UnwatchedCommand { get; private set; }

        public override void OnNavigatedTo(object navigationParameter) {
            Season = AppX.Instance.Series.SelectMany(S => S.Seasons).FirstOrDefault(S => S.ID == (int)navigationParameter);
            // Needed because Episodes is computed and has no setter that could notify. It must
            // come after Season is assigned.
            OnPropertyChanged("Episodes");
        }
    }
}

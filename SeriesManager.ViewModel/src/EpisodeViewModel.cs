/*
 * Backs the episode page. OnNavigatedTo looks the episode up by ID across every season of every
 * series in AppX. The two commands then set its watch state, which notifies through the model.
 */
using SeriesManager.Enum;
using SeriesManager.Model;
using System.Linq;
using System.Windows.Input;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// An episode (parameter: its ID), marked watched or unwatched.
    /// </summary>
    public class EpisodeViewModel : ViewModelBase {
        private EpisodeModel episode;

        public EpisodeViewModel() {
            WatchedCommand = new RelayCommand(() => Episode.State = WatchState.Watched);
            UnwatchedCommand = new RelayCommand(() => Episode.State = WatchState.Unwatched);
        }

        public EpisodeModel Episode {
            get { return episode; }
            private set { SetProperty(ref episode, value); }
        }

        public ICommand WatchedCommand { get; private set; }

        public ICommand UnwatchedCommand { get; private set; }

        public override void OnNavigatedTo(object navigationParameter) {
            // The parameter must be a boxed int or the cast throws. An unknown ID leaves Episode
            // null, and the commands then throw when run.
            Episode = AppX.Instance.Series.SelectMany(S => S.Seasons).SelectMany(S => S.Episodes).FirstOrDefault(E => E.ID == (int)navigationParameter);
        }
    }
}

/*
 * Backs the series page. OnNavigatedTo finds the series by ID in AppX and makes it AppX's current
 * series, so the actor and media pages, which read Current, show it. It then refreshes the sorted
 * Seasons snapshot. Subscribe and unsubscribe set the model's flag, which the subscription page
 * filters on.
 */
using SeriesManager.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// A series (parameter: its ID) with its seasons, and the way to its actors and media.
    /// </summary>
    public class SeriesViewModel : ViewModelBase {
        private SeriesModel series;

        public SeriesViewModel() {
            SeasonCommand = new DelegateCommand<ItemClickEventArgs>(E => NavigationService.Navigate<SeasonViewModel>(((SeasonModel)E.ClickedItem).ID));
            ActorCommand = new RelayCommand(() => NavigationService.Navigate<ActorViewModel>());
            MediaCommand = new RelayCommand(() => NavigationService.Navigate<MediaViewModel>());
            SubscribeCommand = new RelayCommand(() => Series.Subscription = true);
            UnsubscribeCommand = new RelayCommand(() => Series.Subscription = false);
        }

        public SeriesModel Series {
            get { return series; }
            private set { SetProperty(ref series, value); }
        }

        /// <summary>
        /// The seasons by number.
        /// </summary>
        public IEnumerable<SeasonModel> Seasons {
            // Builds a new list on each read, so season changes show only after Seasons is
            // notified again.
            get { return Series.Seasons.OrderBy(S => S, new SeasonComparer()).ToList(); }
        }

        public ICommand SeasonCommand { get; private set; }

        public ICommand ActorCommand { get; private set; }

        public ICommand MediaCommand { get; private set; }

        public ICommand SubscribeCommand { get; private set; }

        public ICommand UnsubscribeCommand { get; private set; }

        public override void OnNavigatedTo(object navigationParameter) {
            Series = AppX.Instance.Series.FirstOrDefault(S => S.ID == (int)navigationParameter);
            // Assigned even when no series matched, which leaves Current null.
            AppX.Instance.Current = Series;
            // Raised by hand because Seasons has no setter and must be reread for the new series.
            OnPropertyChanged("Seasons");
        }
    }
}

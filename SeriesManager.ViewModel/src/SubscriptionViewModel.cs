/*
 * Backs the start page. Series filters AppX's series to subscribed ones and sorts them into a
 * fresh list on each read. OnNavigatedTo raises its notification so the page picks up
 * subscriptions changed on other pages. Opening a series sets AppX's current series before
 * navigating with its ID.
 */
using SeriesManager.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// The start page: the subscribed series.
    /// </summary>
    public class SubscriptionViewModel : ViewModelBase {
        public SubscriptionViewModel() {
            // The clicked item must be a SeriesModel, or the cast throws.
            OpenCommand = new DelegateCommand<ItemClickEventArgs>(E => Open((SeriesModel)E.ClickedItem));
        }

        /// <summary>
        /// The subscribed series, by name.
        /// </summary>
        public IEnumerable<SeriesModel> Series {
            get { return AppX.Instance.Series.Where(S => S.Subscription).OrderBy(S => S, new SeriesComparer()).ToList(); }
        }

        /// <summary>
        /// Shows the clicked series' page.
        /// </summary>
        public ICommand OpenCommand { get; private set; }

        public override void OnNavigatedTo(object navigationParameter) {
            OnPropertyChanged("Series");
        }

        private void Open(SeriesModel series) {
            AppX.Instance.Current = series;
            NavigationService.Navigate<SeriesViewModel>(series.ID);
        }
    }
}

/*
 * Searches through AppX's API in the app's language. Each result is swapped for the series object
 * AppX already holds with the same ID, or added to AppX's list, so every page shares one instance
 * per series. Opening a result makes it AppX's current series before navigating.
 */
using SeriesManager.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// Searches TVDB for series in the app's language.
    /// </summary>
    public class SearchViewModel : ViewModelBase {
        private string query;
        /// <summary>
        /// Starts as an empty list rather than null, so a bound list shows nothing before the first
        /// search.
        /// </summary>
        private IEnumerable<SeriesModel> results = new List<SeriesModel>();

        public SearchViewModel() {
            SearchCommand = new RelayCommand(async () => await Search());
            OpenCommand = new DelegateCommand<ItemClickEventArgs>(E => Open((SeriesModel)E.ClickedItem));
        }

        public string Query {
            get { return query; }
            set { SetProperty(ref query, value); }
        }

        public IEnumerable<SeriesModel> Results {
            get { return results; }
            private set { SetProperty(ref results, value); }
        }

        public ICommand SearchCommand { get; private set; }

        /// <summary>
        /// Shows the clicked result's page.
        /// </summary>
        public ICommand OpenCommand { get; private set; }

        /// <summary>
        /// Searches the query; each result joins the app's series, where a series already there
        /// stands for it.
        /// </summary>
        public async Task Search() {
            var found = new List<SeriesModel>();
            foreach (SeriesModel series in await AppX.Instance.API.Search(Query, AppX.Instance.Language)) {
                // Example: if ID 5 is already known, the newly returned object for 5 is dropped,
                // and the known one, with its subscription and watch states, is shown instead.
                SeriesModel known = AppX.Instance.Series.FirstOrDefault(S => S.ID == series.ID);
                if (known == null) {
                    AppX.Instance.Series.Add(known = series);
                }
                found.Add(known);
            }
            // Assigned once after the loop; being a new list, it always differs by reference and
            // notifies once per search.
            Results = found;
        }

        private void Open(SeriesModel series) {
            AppX.Instance.Current = series;
            NavigationService.Navigate<SeriesViewModel>(series.ID);
        }
    }
}

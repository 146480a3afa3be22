using Windows.ApplicationModel.Search;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.Interfaces.Contracts.Search;
using WinRTFramework.Interfaces.Navigation;

namespace WinRTFramework.FrameworkCore.Managers
{
    /// <summary>
    /// Hands search-pane queries and suggestion requests to the view model the frame shows, and
    /// navigates to the search page when the app is launched from search.
    /// </summary>
    internal class SearchManager
    {
        private readonly Frame _frame;
        private readonly INavigationService _navigationService;

        public SearchManager(Frame frame, IIoCAdapter iocAdapter, INavigationService navigationService)
        {
            _frame = frame;
            _navigationService = navigationService;
            SearchPane pane = SearchPane.GetForCurrentView();
            pane.QuerySubmitted += (sender, e) =>
            {
                if (ViewModel is ISupportSearchContract)
                    ((ISupportSearchContract)ViewModel).ProcessQueryText(e);
            };
            pane.SuggestionsRequested += (sender, e) =>
            {
                if (ViewModel is ISupportSearchContract)
                    ((ISupportSearchContract)ViewModel).OnSearchPaneSuggestionsRequested(e);
            };
        }

        public ISearchActivationViewModelTypeSelector SearchActivationViewModelTypeSelector { get; set; }

        private object ViewModel
        {
            get { return _frame.Content is FrameworkElement ? ((FrameworkElement)_frame.Content).DataContext : null; }
        }

        /// <summary>
        /// Navigates to the view model the selector chooses and hands it the query.
        /// </summary>
        public void HandleSearchActivation(string language, string queryText)
        {
            _navigationService.Navigate(SearchActivationViewModelTypeSelector.GetViewModelTypeForSearchActivation(language, queryText));
            if (ViewModel is ISupportSearchActivation)
                ((ISupportSearchActivation)ViewModel).ProcessActivationQueryText(language, queryText);
        }
    }
}

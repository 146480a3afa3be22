/*
 * View models implementing this receive search pane query submissions and suggestion requests as
 * the raw WinRT event arguments.
 */
using Windows.ApplicationModel.Search;
using WinRTFramework.Common;

namespace WinRTFramework.Interfaces.Contracts.Search
{
	public interface ISupportSearchContract
	{
	    void ProcessQueryText(SearchPaneQuerySubmittedEventArgs args);

        void OnSearchPaneSuggestionsRequested(SearchPaneSuggestionsRequestedEventArgs args);
	}
}

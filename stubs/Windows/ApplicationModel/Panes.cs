// Stand-in for the Windows Runtime: the search, share and settings panes of the charms bar.
// The user's side is a plain call on each pane (SubmitQuery, RequestSuggestions, ShowShareUI,
// Show) that raises the event the app listens to.
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Popups;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.ApplicationModel.Search
{
    public sealed class SearchPane
    {
        private static readonly SearchPane current = new SearchPane();

        public static SearchPane GetForCurrentView()
        {
            return current;
        }

        public event TypedEventHandler<SearchPane, SearchPaneQuerySubmittedEventArgs> QuerySubmitted;

        public event TypedEventHandler<SearchPane, SearchPaneSuggestionsRequestedEventArgs> SuggestionsRequested;

        /// <summary>
        /// The user's side: submits a query in the search pane.
        /// </summary>
        public void SubmitQuery(string queryText)
        {
            if (QuerySubmitted != null)
                QuerySubmitted(this, new SearchPaneQuerySubmittedEventArgs { QueryText = queryText });
        }

        /// <summary>
        /// The user's side: types into the search pane, which asks for suggestions.
        /// </summary>
        public void RequestSuggestions(string queryText)
        {
            if (SuggestionsRequested != null)
                SuggestionsRequested(this, new SearchPaneSuggestionsRequestedEventArgs { QueryText = queryText });
        }
    }

    public sealed class SearchPaneQuerySubmittedEventArgs
    {
        public string QueryText { get; internal set; }
    }

    public sealed class SearchPaneSuggestionsRequestedEventArgs
    {
        public string QueryText { get; internal set; }
    }
}

namespace Windows.ApplicationModel.DataTransfer
{
    public sealed class DataTransferManager
    {
        private static readonly DataTransferManager current = new DataTransferManager();

        public static DataTransferManager GetForCurrentView()
        {
            return current;
        }

        public event TypedEventHandler<DataTransferManager, DataRequestedEventArgs> DataRequested;

        /// <summary>
        /// Opens the share pane, which asks the app for the data to share.
        /// </summary>
        public static void ShowShareUI()
        {
            if (current.DataRequested != null)
                current.DataRequested(current, new DataRequestedEventArgs());
        }
    }

    public sealed class DataRequestedEventArgs
    {
        internal DataRequestedEventArgs()
        {
            Request = new DataRequest();
        }

        public DataRequest Request { get; private set; }
    }

    public sealed class DataRequest
    {
    }
}

namespace Windows.UI.Popups
{
    public delegate void UICommandInvokedHandler(IUICommand command);

    public interface IUICommand
    {
        object Id { get; }
    }
}

namespace Windows.UI.ApplicationSettings
{
    public sealed class SettingsPane
    {
        private static readonly SettingsPane current = new SettingsPane();

        public static SettingsPane GetForCurrentView()
        {
            return current;
        }

        public event TypedEventHandler<SettingsPane, SettingsPaneCommandsRequestedEventArgs> CommandsRequested;

        /// <summary>
        /// The host's side: the commands the open pane lists.
        /// </summary>
        public IList<SettingsCommand> Commands { get; private set; }

        /// <summary>
        /// Opens the settings pane, which asks the app for its commands.
        /// </summary>
        public static void Show()
        {
            var args = new SettingsPaneCommandsRequestedEventArgs();
            if (current.CommandsRequested != null)
                current.CommandsRequested(current, args);
            current.Commands = args.Request.ApplicationCommands;
        }
    }

    public sealed class SettingsPaneCommandsRequestedEventArgs
    {
        internal SettingsPaneCommandsRequestedEventArgs()
        {
            Request = new SettingsPaneCommandsRequest();
        }

        public SettingsPaneCommandsRequest Request { get; private set; }
    }

    public sealed class SettingsPaneCommandsRequest
    {
        internal SettingsPaneCommandsRequest()
        {
            ApplicationCommands = new List<SettingsCommand>();
        }

        public IList<SettingsCommand> ApplicationCommands { get; private set; }
    }

    public sealed class SettingsCommand : IUICommand
    {
        public SettingsCommand(object settingsCommandId, string label, UICommandInvokedHandler handler)
        {
            Id = settingsCommandId;
            Label = label;
            Invoked = handler;
        }

        public object Id { get; private set; }

        public string Label { get; private set; }

        public UICommandInvokedHandler Invoked { get; private set; }
    }
}

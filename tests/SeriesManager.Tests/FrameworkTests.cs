/*
 * Exercises the WinRTFramework container, with this test class itself serving as the application
 * adapter, IoC adapter, view/view-model mapper and search-activation selector. The parallel
 * ViewModels and Views arrays pair each view model with the view at the same index, and both
 * mapping methods look types up by that index. Each page view model records every framework
 * callback as a string in Calls, so tests can read the order in which the container reached it.
 * OnShow reads the view model behind whatever page the shared frame shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Search;
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using WinRTFramework;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.Interfaces.AppStates;
using WinRTFramework.Interfaces.Contracts.Search;
using WinRTFramework.Interfaces.Contracts.Settings;
using WinRTFramework.Interfaces.Contracts.Settings.ViewModel;
using WinRTFramework.Interfaces.Contracts.Sharing;
using WinRTFramework.Interfaces.Dispatcher;
using WinRTFramework.Interfaces.Navigation;
using WinRTFramework.Interfaces.Navigation.ViewModel;
using WinRTFramework.Interfaces.Resources;
using WinRTFramework.Interfaces.Resources.ViewModel;
using Xunit;

namespace SeriesManager.Tests
{
    public class FrameworkTests : IApplicationAdapter, IIoCAdapter, IViewViewModelMapper, ISearchActivationViewModelTypeSelector
    {
        public class HomeView : Page { }
        public class DetailView : Page { }
        public class OptionsView : Page { }
        public class AboutView : Page { }

        /// <summary>
        /// Implements every opt-in interface the tests cover, so a single instance receives
        /// navigation, suspend/resume, transient-state, service-injection, sharing and search
        /// calls.
        /// </summary>
        public class PageViewModel : ICareAboutNavigationFlow, ICareAboutSuspendResume, ISupportTransientState, IRequireNavigationService,
            IRequireResourceService, IRequireDispatchService, IRequireSettingService, ISupportSharingSourceContract, ISupportSearchActivation
        {
            public readonly List<string> Calls = new List<string>();
            public object State;
            public DataRequest Shared;
            public INavigationService NavigationService { get; set; }
            public IResourceService ResourceService { get; set; }
            public IDispatchService DispatchService { get; set; }
            public ISettingService SettingService { get; set; }
            public ISharingService SharingService { get; set; }
            public void OnNavigatedTo(object navigationParameter) { Calls.Add("to " + navigationParameter); }
            public void OnNavigatingFrom() { Calls.Add("navigating from"); }
            public void OnNavigatedFrom() { Calls.Add("from"); }
            public void Suspending() { Calls.Add("suspending"); }
            public void Resumed(object navigationParameter, ResumePreviousAppState previousAppState) { Calls.Add("resumed " + navigationParameter + " " + previousAppState); }
            /// <summary>
            /// The transient state is a string array, and GetTransientStateTypes reports string[]
            /// so that the saved session can hold it. The suspend test later finds the draft value
            /// in the saved file.
            /// </summary>
            public void UpdateTransientState(object state) { State = state; }
            public object GetTransientState() { return State; }
            public IEnumerable<Type> GetTransientStateTypes() { return new[] { typeof(string[]) }; }
            public void OnShareRequested(DataRequest dataRequest) { Shared = dataRequest; }
            public void ProcessQueryText(SearchPaneQuerySubmittedEventArgs args) { Calls.Add("query " + args.QueryText); }
            public void OnSearchPaneSuggestionsRequested(SearchPaneSuggestionsRequestedEventArgs args) { Calls.Add("suggest " + args.QueryText); }
            public void ProcessActivationQueryText(string language, string queryText) { Calls.Add("activated " + queryText); }
        }
        public class HomeViewModel : PageViewModel { }
        public class DetailViewModel : PageViewModel { }

        /// <summary>
        /// Settings view models expose DisplayOrder and Label. AboutViewModel overrides both, so it
        /// is listed first (1 before 2).
        /// </summary>
        public class OptionsViewModel : ISupportSettingsFlyout
        {
            public virtual int DisplayOrder { get { return 2; } }
            public virtual string Label { get { return "Options"; } }
            /// <summary>
            /// Hide is settable, and the settings test expects running it to close the flyout.
            /// </summary>
            public RelayCommand Hide { get; set; }
        }
        public class AboutViewModel : OptionsViewModel
        {
            public override int DisplayOrder { get { return 1; } }
            public override string Label { get { return "About"; } }
        }

        /// <summary>
        /// Index i of ViewModels pairs with index i of Views. Adding a page means adding both
        /// entries at the same position, or the lookups below pair the wrong types.
        /// </summary>
        private static readonly Type[] ViewModels = { typeof(HomeViewModel), typeof(DetailViewModel), typeof(OptionsViewModel), typeof(AboutViewModel) };
        private static readonly Type[] Views = { typeof(HomeView), typeof(DetailView), typeof(OptionsView), typeof(AboutView) };

        public event EventHandler BeforeSuspend;
        public event EventHandler<ResumePreviousAppState> AfterResume;
        /// <summary>
        /// Hands the container all four view-model types, including the settings ones.
        /// </summary>
        public IEnumerable<Type> GetAllRegisteredTypes() { return ViewModels; }
        public object GetInstanceOfType(Type t) { return Activator.CreateInstance(t); }
        /// <summary>
        /// A type that is not listed gives IndexOf -1, and the array access then throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Type GetViewTypeForViewModelType(Type viewModelType, object navigationParameter) { return Views[Array.IndexOf(ViewModels, viewModelType)]; }
        /// <summary>
        /// Creates a new view model on every call and ignores the navigation parameter.
        /// </summary>
        public object GetViewModelForView(Type viewType, object navigationParameter) { return Activator.CreateInstance(ViewModels[Array.IndexOf(Views, viewType)]); }
        /// <summary>
        /// Every search activation maps to DetailViewModel, whatever the language or query.
        /// </summary>
        public Type GetViewModelTypeForSearchActivation(string language, string queryText) { return typeof(DetailViewModel); }

        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own Frame.
        /// </summary>
        private readonly Frame frame = new Frame();

        private WinRTContainer Create(bool search = false)
        {
            // The class passes itself for the application, IoC, mapper and search-selector slots.
            // Search support is off unless the caller asks for it.
            return WinRTContainer.CreateFrom(this, frame, new ResourceLoader(), this, this, new WinRTContainer.WinRTContainerOptions { IsSearchSupported = search });
        }

        private PageViewModel OnShow
        {
            // Throws if the frame shows no Page or if the page's DataContext is not a
            // PageViewModel.
            get { return (PageViewModel)((Page)frame.Content).DataContext; }
        }

        [Fact]
        public void NavigationShowsTheMappedViewWithItsViewModelAndKeepsTheStacks()
        {
            INavigationService navigation = Create().NavigationService;
            // A fresh container has an empty stack, and GoBack cannot run.
            Assert.True(navigation.IsEmpty);
            Assert.False(navigation.GoBackCommand.CanExecute(null));

            navigation.Navigate<HomeViewModel>(1);
            PageViewModel home = OnShow;
            Assert.IsType<HomeView>(frame.Content);
            Assert.Same(navigation, home.NavigationService);
            // Injection must fill every Require interface, and NavigationService must be the same
            // instance the test holds.
            Assert.True(home.ResourceService != null && home.DispatchService != null && home.SettingService != null && home.SharingService != null);

            navigation.Navigate<DetailViewModel>(2);
            navigation.Navigate<DetailViewModel>(3);
            // Leaving home gives "navigating from" and then "from" exactly once, and the second
            // Detail navigation does not touch home.
            Assert.Equal(new[] { "to 1", "navigating from", "from" }, home.Calls);
            Assert.Equal(typeof(DetailViewModel), navigation.CurrentViewModel);
            // The two back-stack entries are home and the first detail page, with HomeView at the
            // bottom.
            Assert.Equal(2, navigation.BackStackDepth);
            Assert.Equal(typeof(HomeView), navigation.BackStack[0].SourcePageType);

            navigation.GoBackCommand.Execute(null);
            // Going back builds a new view model, because GetViewModelForView creates one on each
            // call. Its Calls therefore holds only "to 2".
            Assert.Equal("to 2", OnShow.Calls.Single());
            Assert.True(navigation.GoForwardCommand.CanExecute(null));
            navigation.GoForwardCommand.Execute(null);
            Assert.Equal("to 3", OnShow.Calls.Single());
            navigation.GoHomeCommand.Execute(null);
            Assert.Equal("to 1", OnShow.Calls.Single());
            // GoHome returns to the page navigated with 1. Once at home, GoHome cannot run again,
            // yet the stack is not reported empty.
            Assert.False(navigation.GoHomeCommand.CanExecute(null) || navigation.IsEmpty);

            // Register returns true only the first time a name is registered.
            Assert.True(navigation.Register("navigation"));
            Assert.False(navigation.Register("navigation"));
        }

        [Fact]
        public async Task SuspendAndResumeReachTheViewModelOnShowAndTheSessionIsSaved()
        {
            // Fresh returns a new data folder, and the session file is read from its Local
            // subfolder.
            string folder = AppDataFolder.Fresh();
            INavigationService navigation = Create().NavigationService;
            // The registered name shows up as Frame-suspend in the saved session.
            navigation.Register("suspend");
            navigation.Navigate<HomeViewModel>(5);
            OnShow.State = new[] { "draft" };

            // The adapter's events are raised the way the app would raise them. BeforeSuspend
            // reaches Suspending and captures the draft state, which is then cleared. AfterResume
            // with Terminated must restore the state and call Resumed with the original parameter
            // 5.
            BeforeSuspend(this, EventArgs.Empty);
            // SaveAsync writes _sessionState.xml, which must contain the draft state, the frame
            // key and the view type name.
            await SuspensionManager.SaveAsync();
            OnShow.State = null;
            AfterResume(this, ResumePreviousAppState.Terminated);

            Assert.Equal(new[] { "to 5", "suspending", "resumed 5 Terminated" }, OnShow.Calls);
            Assert.Equal(new[] { "draft" }, OnShow.State);
            string saved = File.ReadAllText(Path.Combine(folder, "Local", "_sessionState.xml"));
            Assert.Contains("draft", saved);
            Assert.Contains("Frame-suspend", saved);
            Assert.Contains(nameof(HomeView), saved);
        }

        [Fact]
        public void SettingsAreListedByDisplayOrderAndShownInAFlyout()
        {
            ISettingService settings = Create().SettingService;
            SettingsPane.Show();
            // Only commands whose Id type is nested in this class are counted, because the pane
            // can also hold other commands. About comes first with DisplayOrder 1, and Distinct
            // tolerates a label that is listed more than once.
            var commands = SettingsPane.GetForCurrentView().Commands.Where(C => ((Type)C.Id).DeclaringType == GetType()).ToList();
            Assert.Equal(new[] { "About", "Options" }, commands.Select(C => C.Label).Distinct());

            // Invoking the second command, Options, opens OptionsView in the flyout with its view
            // model bound.
            commands[1].Invoked(commands[1]);
            var view = (FrameworkElement)SettingsFlyout.Shown.Content;
            Assert.IsType<OptionsView>(view);
            ((OptionsViewModel)view.DataContext).Hide.Execute(null);
            Assert.Null(SettingsFlyout.Shown);

            // ShowIndependent opens a settings view model directly. Show returns false for
            // HomeViewModel, which does not implement ISupportSettingsFlyout.
            Assert.True(settings.ShowIndependent(typeof(AboutViewModel)));
            Assert.IsType<AboutViewModel>(((FrameworkElement)SettingsFlyout.Shown.Content).DataContext);
            Assert.False(settings.Show(typeof(HomeViewModel)));
        }

        [Fact]
        public void SharingAndSearchReachTheViewModelOnScreen()
        {
            WinRTContainer container = Create(true);
            container.Extensions.SearchActivationViewModelTypeSelector = this;
            // Activation navigates to DetailViewModel without a parameter, which gives the "to "
            // entry with an empty suffix, and then hands it the query text.
            container.HandleSearchActivation("en", "harbour");
            SearchPane.GetForCurrentView().RequestSuggestions("fo");
            SearchPane.GetForCurrentView().SubmitQuery("fog");
            container.SharingService.ShowShareUI();

            Assert.IsType<DetailViewModel>(OnShow);
            // Suggestion and submission calls from the pane reach the page on screen in that
            // order.
            Assert.Equal(new[] { "to ", "activated harbour", "suggest fo", "query fog" }, OnShow.Calls);
            Assert.NotNull(OnShow.Shared);
            // A container built without search support throws InvalidOperationException on
            // activation.
            Assert.Throws<InvalidOperationException>(() => Create().HandleSearchActivation("en", "harbour"));
        }

        [Fact]
        public async Task DispatchRunsOnTheUIThreadAndResourcesGiveTheAppsStrings()
        {
            WinRTContainer container = Create();
            IDispatchService dispatch = container.DispatchService;
            bool onUIThread = false;
            // RunAsync runs the action with thread access, while the test body itself has no
            // thread access after the await.
            await dispatch.RunAsync(() => onUIThread = dispatch.HasThreadAccess);

            Assert.True(onUIThread);
            Assert.False(dispatch.HasThreadAccess);
            // Greeting resolves to the app's string, and the unknown key Farewell gives an empty
            // string.
            Assert.Equal("Welcome aboard", container.ResourceService.GetString("Greeting"));
            Assert.Equal("", container.ResourceService.GetString("Farewell"));
        }

        [Fact]
        public void DelegateCommandsRunTheirActionAndAskTheirPredicate()
        {
            int runs = 0;
            bool allowed = false;
            var command = new DelegateCommand(() => runs++, () => allowed);
            Assert.False(command.CanExecute(null));
            allowed = true;
            command.Execute(null);
            // A command built without a predicate reports that it can run.
            Assert.True(command.CanExecute(null) && new DelegateCommand(() => { }).CanExecute(null));
            Assert.Equal(1, runs);

            string given = null;
            var typed = new DelegateCommand<string>(S => given = S, S => S == "go");
            // Execute does not consult the predicate: "went" runs even though the predicate
            // accepts only "go".
            typed.Execute("went");
            Assert.Equal("went", given);
            Assert.True(typed.CanExecute("go"));
            Assert.False(typed.CanExecute("stop"));
        }
    }
}

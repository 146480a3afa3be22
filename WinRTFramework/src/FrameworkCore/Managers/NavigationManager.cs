using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.Interfaces.AppStates;
using WinRTFramework.Interfaces.Navigation.ViewModel;

namespace WinRTFramework.FrameworkCore.Managers
{
    /// <summary>
    /// Gives each page a frame shows its view model, with services injected, and tells the view
    /// model of the navigation and, when asked to, of suspend and resume.
    /// </summary>
    internal class NavigationManager
    {
        private const string TransientStateKey = "TransientState";

        private IViewViewModelMapper _viewViewModelMapper;
        private IServiceInjector _serviceInjector;
        private object _viewModel;
        private object _navigationParameter;

        /// <summary>
        /// The view model that navigation last put on screen.
        /// </summary>
        internal static object ViewModelOnScreen { get; private set; }

        public static NavigationManager CreateFrom(IApplicationAdapter applicationAdapter, Frame rootFrame,
            IViewViewModelMapper viewViewModelMapper, IServiceInjector serviceInjector, NavigationManagerOptions options)
        {
            var manager = new NavigationManager { _viewViewModelMapper = viewViewModelMapper, _serviceInjector = serviceInjector };
            rootFrame.Navigating += manager.OnNavigating;
            rootFrame.Navigated += manager.OnNavigated;
            if (options.HandleResumeAndSuspend)
            {
                applicationAdapter.BeforeSuspend += manager.OnBeforeSuspend;
                applicationAdapter.AfterResume += manager.OnAfterResume;
            }
            return manager;
        }

        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            if (_viewModel is ICareAboutNavigationFlow)
                ((ICareAboutNavigationFlow)_viewModel).OnNavigatingFrom();
        }

        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            if (_viewModel is ICareAboutNavigationFlow)
                ((ICareAboutNavigationFlow)_viewModel).OnNavigatedFrom();

            var page = (FrameworkElement)e.Content;
            _viewModel = _viewViewModelMapper.GetViewModelForView(page.GetType(), e.Parameter);
            _navigationParameter = e.Parameter;
            _serviceInjector.InjectServicesIntoViewModel(_viewModel);
            page.DataContext = _viewModel;
            ViewModelOnScreen = _viewModel;

            if (_viewModel is ICareAboutNavigationFlow)
                ((ICareAboutNavigationFlow)_viewModel).OnNavigatedTo(e.Parameter);
        }

        /// <summary>
        /// The view model on show prepares for suspending, and its transient state goes into the
        /// session state.
        /// </summary>
        private void OnBeforeSuspend(object sender, EventArgs e)
        {
            if (_viewModel is ICareAboutSuspendResume)
                ((ICareAboutSuspendResume)_viewModel).Suspending();
            if (_viewModel is ISupportTransientState)
                SuspensionManager.SessionState[TransientStateKey] = ((ISupportTransientState)_viewModel).GetTransientState();
        }

        /// <summary>
        /// The view model on show gets its transient state back from the session state, and is
        /// told of the resume with its navigation parameter.
        /// </summary>
        private void OnAfterResume(object sender, ResumePreviousAppState previousAppState)
        {
            object state;
            if (_viewModel is ISupportTransientState && SuspensionManager.SessionState.TryGetValue(TransientStateKey, out state))
                ((ISupportTransientState)_viewModel).UpdateTransientState(state);
            if (_viewModel is ICareAboutSuspendResume)
                ((ICareAboutSuspendResume)_viewModel).Resumed(_navigationParameter, previousAppState);
        }

        public class NavigationManagerOptions
        {
            /// <summary>
            /// Whether the view model on show hears of suspend and resume.
            /// </summary>
            public bool HandleResumeAndSuspend { get; set; }
        }
    }
}

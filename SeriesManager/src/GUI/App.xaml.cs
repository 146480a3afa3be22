/*
 * Starts the app and wires it to the WinRTFramework. When the window has no content, it shows a
 * splash screen while SplashViewModel.DoWork runs, then swaps in a FrameView. It builds the
 * WinRTContainer from this app, the frame's navigation host, a resource loader and the two
 * adapters, and hands the container's services to FrameViewModel. It then opens the subscription
 * page if nothing is shown, and navigates to a series whose ID matches the launch arguments. As
 * IApplicationAdapter it raises BeforeSuspend before state is saved through SuspensionManager, and
 * AfterResume on resume or after relaunch from termination.
 */
using System;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.ApplicationModel.Resources;
using Windows.UI.Xaml.Navigation;
using WinRTFramework;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using SeriesManager.Framework;
using SeriesManager.View;
using SeriesManager.ViewModel;

namespace SeriesManager.GUI
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public sealed partial class App : Application, IApplicationAdapter
    {
        /// <summary>
        /// Set only on a launch that finds no FrameView in the window; the rest of OnLaunched reads
        /// NavigationService from it.
        /// </summary>
        private WinRTContainer _winRtContainer;

        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            InitializeComponent();

            Suspending += OnSuspending;
            Resuming += OnResuming;

            // SuspensionManager serializes session state against a list of known types. Adding
            // int[] lets values of that type be saved and restored.
            SuspensionManager.KnownTypes.Add(typeof(int[]));
        }

        public event EventHandler<ResumePreviousAppState> AfterResume;
        public event EventHandler BeforeSuspend;

        /// <summary>
        ///  Saves the current application state for suspend.
        /// </summary>
        private async void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // Handlers run before the save below, so any state they put into SuspensionManager is
            // included in it.
            if (BeforeSuspend != null)
                BeforeSuspend.Invoke(this, EventArgs.Empty);

            // The deferral holds off suspension until Complete is called, giving the asynchronous
            // save time to finish.
            var deferral = e.SuspendingOperation.GetDeferral();

            await SuspensionManager.SaveAsync();

            deferral.Complete();
        }

        private void OnResuming(object sender, object e)
        {
            // A resume from memory reports Suspended; the Terminated case is raised from
            // OnLaunched instead.
            if (AfterResume != null)
                AfterResume.Invoke(this, ResumePreviousAppState.Suspended);
        }

        protected override async void OnLaunched(LaunchActivatedEventArgs args)
        {
            // On a first launch the window has no content yet, so the cast yields null and the
            // setup branch runs.
            var frame = (FrameView)Window.Current.Content;

            if (frame == null)
            {
                var viewModel = new SplashViewModel();
                SplashView view = new SplashView {DataContext = viewModel};
                Window.Current.Content = view;
                Window.Current.Activate();

                // The splash screen remains the window content until DoWork completes; only then
                // is the frame created and shown.
                await viewModel.DoWork();

                frame = new FrameView();

                // Two separate IoCAdapter instances are passed. Neither holds state, so they
                // behave the same.
                _winRtContainer = WinRTContainer.CreateFrom(
                    this,
                    frame.Navi,
                    new ResourceLoader(),
                    new IoCAdapter(),
                    new ViewViewModelMapper(new IoCAdapter())
                    );

                var mainViewModel = new FrameViewModel
                                             {
                                                                   NavigationService = _winRtContainer.NavigationService,
                                                                   SettingService = _winRtContainer.SettingService
                                                    };

                frame.DataContext = mainViewModel;
                Window.Current.Content = frame;

                if (args.PreviousExecutionState == ApplicationExecutionState.Terminated)
                {
                    try
                    {
                    }
                    catch (SuspensionManagerException)
                    {
                    }
                }
            }

            // Navi.Content is null when no page has been shown yet, so the subscription list
            // becomes the start page. A false result from Navigate becomes an exception.
            if (frame.Navi.Content == null)
            {
                if (!_winRtContainer.NavigationService.Navigate<SubscriptionViewModel>())
                    throw new Exception("Failed to create initial page");
            }

            // The arguments are compared as text with each series' ID.ToString(), so "42" matches
            // a series with ID 42. The first match becomes AppX.Instance.Current and is then
            // navigated to with its ID.
            if (!string.IsNullOrEmpty(args.Arguments))
            {
                foreach (var series in AppX.Instance.Series)
                {
                    if (series.ID.ToString() == args.Arguments)
                    {
                        AppX.Instance.Current = series;
                        _winRtContainer.NavigationService.Navigate<SeriesViewModel>(series.ID);
                        break;
                    }
                }
            }

            // Subscribers hear of the relaunch after termination only once the frame and start
            // page are in place.
            if (args.PreviousExecutionState == ApplicationExecutionState.Terminated)
            {
                AfterResume.Invoke(this, ResumePreviousAppState.Terminated);
            }
        }
    }
}

/*
 * Smaller container for share-target activation. CreateFrom constructs it and runs Initialize,
 * which creates a navigation service, a navigation manager with suspend and resume handling off,
 * and a sharing-target manager that uses that same navigation service. HandleShareActivation
 * pushes the selector from Extensions into the manager and forwards the activation arguments.
 * Injection only supplies the navigation service.
 */
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.FrameworkCore;
using WinRTFramework.FrameworkCore.Managers;
using WinRTFramework.FrameworkCore.Services;
using WinRTFramework.Interfaces.Contracts.Sharing;
using WinRTFramework.Interfaces.Navigation;
using WinRTFramework.Interfaces.Navigation.ViewModel;

namespace WinRTFramework
{
    public class WinRTShareActivationContainer : IServiceInjector
    {
        private IApplicationAdapter _applicationAdapter;
        private Frame _rootFrame;
        private IViewViewModelMapper _viewProvider;
        private readonly IIoCAdapter _iocAdapter;
        private NavigationManager _navigationManager;
        private SharingTargetManager _sharingTargetManager;

        private WinRTShareActivationContainer(IApplicationAdapter applicationAdapter, Frame rootFrame, IViewViewModelMapper viewProvider, IIoCAdapter iocAdapter)
        {
            _applicationAdapter = applicationAdapter;
            _rootFrame = rootFrame;
            _viewProvider = viewProvider;
            _iocAdapter = iocAdapter;
            Extensions = new ExtensionsContainer();
        }

        public static WinRTShareActivationContainer CreateFrom(IApplicationAdapter applicationAdapter, Frame rootFrame, IViewViewModelMapper viewProvider, IIoCAdapter iocAdapter)
        {
            var container = new WinRTShareActivationContainer(applicationAdapter, rootFrame, viewProvider, iocAdapter);
            container.Initialize();
            return container;
        }

        private void Initialize()
        {
            NavigationService = new NavigationService(_rootFrame, _viewProvider);
            // Suspend and resume handling stays off here, unlike in WinRTContainer; this container
            // passes itself as the injector.
            _navigationManager = NavigationManager.CreateFrom(_applicationAdapter, _rootFrame, _viewProvider, this, new NavigationManager.NavigationManagerOptions()
                {
                    HandleResumeAndSuspend = false
                }
            );
            // Shares the navigation service instance that is injected into view models, so both go
            // through the same root frame.
            _sharingTargetManager = new SharingTargetManager(NavigationService, _iocAdapter);
        }

        public void HandleShareActivation(ShareTargetActivatedEventArgs shareTargetActivatedEventArgs)
        {
            // Reads the selector from Extensions on each call, so it must be set before the
            // activation is handled to be used.
            _sharingTargetManager.SharingTargetViewModelTypeSelector = this.Extensions.SharingTargetViewModelTypeSelector;
            _sharingTargetManager.HandleShareActivation(shareTargetActivatedEventArgs);
        }

        /// <summary>
        /// Private, so outside code cannot reach the navigation service; view models get it only
        /// through injection.
        /// </summary>
        private INavigationService NavigationService { get; set; }

        public ExtensionsContainer Extensions { get; private set; }

        /// <summary>
        /// Only IRequireNavigationService is honoured; a view model asking for sharing, dispatch,
        /// resource or setting services gets nothing from this container.
        /// </summary>
        public void InjectServicesIntoViewModel(object viewModel)
        {
            if (viewModel is IRequireNavigationService)
            {
                ((IRequireNavigationService)viewModel).NavigationService = NavigationService;
            }
        }

        public class ExtensionsContainer
        {
            public ISharingTargetViewModelTypeSelector SharingTargetViewModelTypeSelector { get; set; }
        }
    }
}

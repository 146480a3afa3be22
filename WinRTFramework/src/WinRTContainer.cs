/*
 * Builds and holds the framework's services for a normal app launch. CreateFrom constructs the
 * container and then calls Initialize, which creates the navigation, resource, sharing, dispatch
 * and setting services from the root frame, resource loader, IoC adapter and mapper. It then
 * creates the settings, sharing-source and navigation managers, passing itself to the navigation
 * manager as the IServiceInjector, plus a search manager when the options enable search. Finally
 * it registers transient state types with SuspensionManager. InjectServicesIntoViewModel hands the
 * services to view models by marker interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Search;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.FrameworkCore;
using WinRTFramework.FrameworkCore.Managers;
using WinRTFramework.FrameworkCore.Services;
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

namespace WinRTFramework
{
	public class WinRTContainer : IServiceInjector
	{
		private readonly IApplicationAdapter _applicationAdapter;
		private readonly Frame _rootFrame;
		private readonly ResourceLoader resourceLoader;
		private IIoCAdapter _iocAdapter;
		private IViewViewModelMapper _viewProvider;
		private readonly WinRTContainerOptions _options;
		private SettingsManager _settingsManager;
		private SharingSourceManager _sharingSourceManager;
		private NavigationManager _navigationManager;
		private SearchManager _searchManager;

		/// <summary>
		/// Only stores the arguments and creates an empty Extensions; the service properties stay
		/// null until Initialize runs, which is why construction goes through CreateFrom.
		/// </summary>
		private WinRTContainer(IApplicationAdapter applicationAdapter, 
            Frame rootFrame, 
            ResourceLoader resourceLoader, 
            IIoCAdapter iocAdapter, 
            IViewViewModelMapper viewProvider, 
            WinRTContainerOptions options)
		{
			_applicationAdapter = applicationAdapter;
			_rootFrame = rootFrame;
			this.resourceLoader = resourceLoader;
			_iocAdapter = iocAdapter;
			_viewProvider = viewProvider;
			this._options = options;
            Extensions = new ExtensionsContainer();
		}

        public static WinRTContainer CreateFrom(IApplicationAdapter applicationAdapter, Frame rootFrame, ResourceLoader resourceLoader, 
            IIoCAdapter iocAdapter, IViewViewModelMapper viewProvider)
        {
            // Default options leave IsSearchSupported false, so no search manager is created and
            // HandleSearchActivation will throw.
            return CreateFrom(applicationAdapter, rootFrame, resourceLoader, iocAdapter, viewProvider, new WinRTContainerOptions());
        }

        public static WinRTContainer CreateFrom(IApplicationAdapter applicationAdapter, Frame rootFrame, ResourceLoader resourceLoader, 
            IIoCAdapter iocAdapter, IViewViewModelMapper viewProvider, WinRTContainerOptions options)
        {
            var container = new WinRTContainer(applicationAdapter, rootFrame, resourceLoader,
                iocAdapter, viewProvider, options);
            // Initialize must run before the container is returned, since every service property
            // and manager is still null until then.
            container.Initialize();
            return container;
        }

        private void Initialize()
        {
            // The service properties are set first, so they are already non-null when this
            // container is handed to the navigation manager as its IServiceInjector below.
            NavigationService = new NavigationService(_rootFrame, _viewProvider);
            ResourceService = new ResourceService(resourceLoader);
            SharingService = new SharingService();
            // Wraps the dispatcher of the root frame, so dispatched work runs on the thread that
            // owns that frame.
            DispatchService = new DispatchService(_rootFrame.Dispatcher);
            SettingService = new SettingService(_iocAdapter, _viewProvider);

            _settingsManager = SettingsManager.CreateFrom(_iocAdapter, _viewProvider);
            _sharingSourceManager = new SharingSourceManager();
            // Suspend and resume handling is switched on here; the share-activation container
            // switches it off.
            _navigationManager = NavigationManager.CreateFrom(_applicationAdapter, _rootFrame, _viewProvider, this, new NavigationManager.NavigationManagerOptions()
                {
                    HandleResumeAndSuspend = true
                }
            );

            // The search manager exists only when the option is set; HandleSearchActivation checks
            // the same flag, so it never reaches a null manager.
            if (this._options.IsSearchSupported) _searchManager = new SearchManager(_rootFrame, _iocAdapter, NavigationService);

            RegisterTransientStateTypes();
        }

        /// <summary>
        /// Resolves an instance of every registered type and collects the types each
        /// ISupportTransientState view model declares, then appends them to
        /// SuspensionManager.KnownTypes, which is reached through the class and so is shared
        /// app-wide. Distinct removes repeats across view models: if one returns string and
        /// SearchState and another returns string, KnownTypes gains string and SearchState once
        /// each.
        /// </summary>
        private void RegisterTransientStateTypes()
        {
            var transientTypes = new List<Type>();
            foreach (var type in _iocAdapter.GetAllRegisteredTypes())
            {
                // Every registered type is resolved here, so the construction cost and side
                // effects of each one happen at container creation, not just those implementing
                // the interface.
                var iocInstance = _iocAdapter.GetInstanceOfType(type);
                if (iocInstance is ISupportTransientState)
                {
                    transientTypes.AddRange(((ISupportTransientState) iocInstance).GetTransientStateTypes());
                }
            }
            SuspensionManager.KnownTypes.AddRange(transientTypes.Distinct());
        }

	    public INavigationService NavigationService { get; private set; }

        public ISharingService SharingService { get; private set; }

	    /// <summary>
	    /// Created in the constructor, so it is never null; its selector is read on each activation
	    /// call, so it can be set any time before that call.
	    /// </summary>
	    public ExtensionsContainer Extensions { get; private set; }

        public IDispatchService DispatchService { get; private set; }

        public IResourceService ResourceService { get; private set; }

        public ISettingService SettingService { get; private set; }

        /// <summary>
        /// Each marker interface is checked separately, so a view model implementing several gets
        /// all matching services and one implementing none is left untouched; a null argument
        /// matches no 'is' test and does nothing.
        /// </summary>
        public void InjectServicesIntoViewModel(object viewModel)
        {
            if (viewModel is IRequireResourceService)
            {
                ((IRequireResourceService)viewModel).ResourceService = ResourceService;
            }
            if (viewModel is IRequireNavigationService)
            {
                ((IRequireNavigationService)viewModel).NavigationService = NavigationService;
            }
            if (viewModel is IRequireSharingService)
            {
                ((IRequireSharingService)viewModel).SharingService = SharingService;
            }
            if (viewModel is IRequireDispatchService)
            {
                ((IRequireDispatchService)viewModel).DispatchService = DispatchService;
            }
            if (viewModel is IRequireSettingService)
            {
                ((IRequireSettingService)viewModel).SettingService = this.SettingService;
            }
        }

        public void HandleSearchActivation(string language, string queryText)
        {
            // Fails fast when search was not enabled through WinRTContainerOptions, because
            // _searchManager was never created in that case.
            if (!_options.IsSearchSupported)
                throw new InvalidOperationException("Search Activation can only be handled if Search is supported. Change options of WinRTContainer instance.");

            // The selector is copied from Extensions on every call, so a selector set after
            // container creation still takes effect.
            _searchManager.SearchActivationViewModelTypeSelector = this.Extensions.SearchActivationViewModelTypeSelector;
            _searchManager.HandleSearchActivation(language, queryText);
        }

        public class ExtensionsContainer
        {
            public ISearchActivationViewModelTypeSelector SearchActivationViewModelTypeSelector { get; set; }
        }

        public class WinRTContainerOptions
        {
            public bool IsSearchSupported { get; set; }
        }
    }
}

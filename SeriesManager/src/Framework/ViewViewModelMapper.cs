/*
 * Translates between view-model types and view types in both directions for the navigation
 * framework, using a hand-kept chain of type checks in each method. GetViewTypeForViewModelType
 * returns only a Type. GetViewModelForView asks the injected IIoCAdapter to build a view-model for
 * the given view. The two chains must stay in step: a pair added to one method but not the other
 * makes that direction throw ArgumentOutOfRangeException.
 */
using System;
using SeriesManager.View;
using SeriesManager.ViewModel;
using WinRTFramework.FrameworkConfiguration;

namespace SeriesManager.Framework
{
    internal class ViewViewModelMapper : IViewViewModelMapper
    {
        /// <summary>
        /// Used only to create view-models; the mapper keeps no other state.
        /// </summary>
        private IIoCAdapter _ioCAdapter;

        public ViewViewModelMapper(IIoCAdapter ioCAdapter)
        {
            _ioCAdapter = ioCAdapter;
        }

        /// <summary>
        /// navigationParameter is not used. The match is exact type equality, so a subclass of a
        /// listed view-model falls through to the exception. For example, SearchViewModel yields
        /// SearchView.
        /// </summary>
        public Type GetViewTypeForViewModelType(Type viewModelType, object navigationParameter)
        {
            if (viewModelType == typeof(SplashViewModel))
                return typeof(SplashView);
            if (viewModelType == typeof(ActorViewModel))
                return typeof(ActorView);
            if (viewModelType == typeof(AirViewModel))
                return typeof(AirView);
            if (viewModelType == typeof(EpisodeViewModel))
                return typeof(EpisodeView);
            if (viewModelType == typeof(MediaDetailViewModel))
                return typeof(MediaDetailView);
            if (viewModelType == typeof(MediaViewModel))
                return typeof(MediaView);
            if (viewModelType == typeof(SearchViewModel))
                return typeof(SearchView);
            if (viewModelType == typeof(SeasonViewModel))
                return typeof(SeasonView);
            if (viewModelType == typeof(SeriesViewModel))
                return typeof(SeriesView);
            if (viewModelType == typeof(SubscriptionViewModel))
                return typeof(SubscriptionView);
            if (viewModelType == typeof(SettingsViewModel))
                return typeof(SettingsView);

            // Reached by any unlisted type, including null. The string is passed as the
            // exception's parameter name.
            throw new ArgumentOutOfRangeException("viewModelType");
        }

        /// <summary>
        /// With the IoCAdapter that App passes in, each call creates a fresh view-model, so showing
        /// the same view twice gives two separate view-models. navigationParameter is not forwarded
        /// to the adapter.
        /// </summary>
        public Object GetViewModelForView(Type viewType, object navigationParameter)
        {
            if (viewType == typeof(SplashView))
                return _ioCAdapter.GetInstanceOfType(typeof(SplashViewModel));
            if (viewType == typeof(ActorView))
                return _ioCAdapter.GetInstanceOfType(typeof(ActorViewModel));
            if (viewType == typeof(AirView))
                return _ioCAdapter.GetInstanceOfType(typeof(AirViewModel));
            if (viewType == typeof(EpisodeView))
                return _ioCAdapter.GetInstanceOfType(typeof(EpisodeViewModel));
            if (viewType == typeof(MediaDetailView))
                return _ioCAdapter.GetInstanceOfType(typeof(MediaDetailViewModel));
            if (viewType == typeof(MediaView))
                return _ioCAdapter.GetInstanceOfType(typeof(MediaViewModel));
            if (viewType == typeof(SearchView))
                return _ioCAdapter.GetInstanceOfType(typeof(SearchViewModel));
            if (viewType == typeof(SeasonView))
                return _ioCAdapter.GetInstanceOfType(typeof(SeasonViewModel));
            if (viewType == typeof(SeriesView))
                return _ioCAdapter.GetInstanceOfType(typeof(SeriesViewModel));
            if (viewType == typeof(SubscriptionView))
                return _ioCAdapter.GetInstanceOfType(typeof(SubscriptionViewModel));
            if (viewType == typeof(SettingsView))
                return _ioCAdapter.GetInstanceOfType(typeof(SettingsViewModel));

            throw new ArgumentOutOfRangeException("viewType");
        }
    }
}

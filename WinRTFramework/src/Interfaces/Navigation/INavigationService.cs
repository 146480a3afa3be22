/*
 * Navigation is addressed by view model type, not page type, and the implementation is built from
 * the root frame and the view-view model mapper.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml.Navigation;
using WinRTFramework.Common;

namespace WinRTFramework.Interfaces.Navigation
{
	public interface INavigationService
	{
		RelayCommand GoBackCommand { get; }

		RelayCommand GoForwardCommand { get; }

		RelayCommand GoHomeCommand { get; }

		bool Navigate<TViewModelType>();

		bool Navigate<TViewModelType>(object navigationParameter);

		bool Navigate(System.Type vmType);

		bool Navigate(System.Type vmType, object navigationParameter);

        bool Register(string key);

        int BackStackDepth { get; }

        IList<PageStackEntry> BackStack { get; }

        bool IsEmpty { get; }

        /// <summary>
        /// Exposes the current view model's Type, not the instance, so callers cannot reach the
        /// view model's state through it.
        /// </summary>
        Type CurrentViewModel { get; }
	}
}

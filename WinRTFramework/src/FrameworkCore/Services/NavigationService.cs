using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.Interfaces.Navigation;

namespace WinRTFramework.FrameworkCore.Services
{
    /// <summary>
    /// Navigates a frame by view model type, showing the view the mapper pairs with it.
    /// </summary>
    public class NavigationService : INavigationService
    {
        private readonly Frame _frame;
        private readonly IViewViewModelMapper _viewViewModelMapper;

        public NavigationService(Frame frame, IViewViewModelMapper viewViewModelMapper)
        {
            _frame = frame;
            _viewViewModelMapper = viewViewModelMapper;
            GoBackCommand = new RelayCommand(_frame.GoBack, () => _frame.CanGoBack);
            GoForwardCommand = new RelayCommand(_frame.GoForward, () => _frame.CanGoForward);
            GoHomeCommand = new RelayCommand(GoHome, () => _frame.CanGoBack);
            _frame.Navigated += (sender, e) =>
            {
                GoBackCommand.RaiseCanExecuteChanged();
                GoForwardCommand.RaiseCanExecuteChanged();
                GoHomeCommand.RaiseCanExecuteChanged();
            };
        }

        public RelayCommand GoBackCommand { get; private set; }

        public RelayCommand GoForwardCommand { get; private set; }

        /// <summary>
        /// Goes back to the first page of the back stack.
        /// </summary>
        public RelayCommand GoHomeCommand { get; private set; }

        public bool Navigate<TViewModelType>()
        {
            return Navigate(typeof(TViewModelType), null);
        }

        public bool Navigate<TViewModelType>(object navigationParameter)
        {
            return Navigate(typeof(TViewModelType), navigationParameter);
        }

        public bool Navigate(Type vmType)
        {
            return Navigate(vmType, null);
        }

        public bool Navigate(Type vmType, object navigationParameter)
        {
            return _frame.Navigate(_viewViewModelMapper.GetViewTypeForViewModelType(vmType, navigationParameter), navigationParameter);
        }

        /// <summary>
        /// Saves the frame's navigation state with the session under <paramref name="key"/>; false
        /// when the key is taken.
        /// </summary>
        public bool Register(string key)
        {
            return SuspensionManager.RegisterFrame(_frame, key);
        }

        public int BackStackDepth
        {
            get { return _frame.BackStackDepth; }
        }

        public IList<PageStackEntry> BackStack
        {
            get { return _frame.BackStack; }
        }

        /// <summary>
        /// True while the frame shows no page.
        /// </summary>
        public bool IsEmpty
        {
            get { return _frame.Content == null; }
        }

        /// <summary>
        /// The type of the view model on show, or null.
        /// </summary>
        public Type CurrentViewModel
        {
            get
            {
                var page = _frame.Content as FrameworkElement;
                return page == null || page.DataContext == null ? null : page.DataContext.GetType();
            }
        }

        private void GoHome()
        {
            while (_frame.BackStackDepth > 1)
                _frame.BackStack.RemoveAt(1);
            _frame.GoBack();
        }
    }
}

using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.Interfaces.Contracts.Settings;
using WinRTFramework.Interfaces.Contracts.Settings.ViewModel;

namespace WinRTFramework.FrameworkCore.Services
{
    /// <summary>
    /// Shows a settings view model, with its view, in a settings flyout.
    /// </summary>
    public class SettingService : ISettingService
    {
        private readonly IIoCAdapter _iocAdapter;
        private readonly IViewViewModelMapper _viewViewModelMapper;

        public SettingService(IIoCAdapter iocAdapter, IViewViewModelMapper viewViewModelMapper)
        {
            _iocAdapter = iocAdapter;
            _viewViewModelMapper = viewViewModelMapper;
        }

        /// <summary>
        /// Shows it as opened from the settings pane; false for a type that is no
        /// <see cref="ISupportSettingsFlyout"/>.
        /// </summary>
        public bool Show(Type settingViewModelType)
        {
            return Show(settingViewModelType, false);
        }

        /// <summary>
        /// Shows it on its own; false for a type that is no <see cref="ISupportSettingsFlyout"/>.
        /// </summary>
        public bool ShowIndependent(Type settingViewModelType)
        {
            return Show(settingViewModelType, true);
        }

        private bool Show(Type settingViewModelType, bool independent)
        {
            if (!typeof(ISupportSettingsFlyout).IsAssignableFrom(settingViewModelType))
                return false;

            var viewModel = (ISupportSettingsFlyout)_iocAdapter.GetInstanceOfType(settingViewModelType);
            var view = (FrameworkElement)Activator.CreateInstance(_viewViewModelMapper.GetViewTypeForViewModelType(settingViewModelType, null));
            view.DataContext = viewModel;
            var flyout = new SettingsFlyout { Title = viewModel.Label, Content = view };
            viewModel.Hide = new RelayCommand(flyout.Hide);
            if (independent)
                flyout.ShowIndependent();
            else
                flyout.Show();
            return true;
        }
    }
}

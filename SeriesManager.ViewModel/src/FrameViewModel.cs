using System.Windows.Input;
using WinRTFramework.Common;
using WinRTFramework.Interfaces.Contracts.Settings;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// The frame around the pages: its navigation bar leads to the top pages and the settings.
    /// </summary>
    public class FrameViewModel : ViewModelBase {
        public FrameViewModel() {
            SubscriptionCommand = new RelayCommand(() => Open<SubscriptionViewModel>());
            AirCommand = new RelayCommand(() => Open<AirViewModel>());
            SearchCommand = new RelayCommand(() => Open<SearchViewModel>());
            SettingsCommand = new RelayCommand(() => SettingService.ShowIndependent(typeof(SettingsViewModel)));
        }

        public ISettingService SettingService { get; set; }

        public ICommand SubscriptionCommand { get; private set; }

        public ICommand AirCommand { get; private set; }

        public ICommand SearchCommand { get; private set; }

        public ICommand SettingsCommand { get; private set; }

        /// <summary>
        /// Closes the navigation bar and shows the page.
        /// </summary>
        private void Open<TViewModel>() {
            NavigationBarIsOpen = false;
            NavigationService.Navigate<TViewModel>();
        }
    }
}

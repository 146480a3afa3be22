/*
 * Backs the settings flyout. Theme and Language keep no storage of their own and forward to AppX.
 * They raise PropertyChanged on every set, even when the value is unchanged, unlike SetProperty.
 */
using SeriesManager.Enum;
using Windows.UI.Xaml;
using WinRTFramework.Common;
using WinRTFramework.Interfaces.Contracts.Settings.ViewModel;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// The settings flyout: theme and language.
    /// </summary>
    public class SettingsViewModel : BindableBase, ISupportSettingsFlyout {
        public int DisplayOrder {
            get { return 0; }
        }

        public string Label {
            get { return "Settings"; }
        }

        /// <summary>
        /// Closes the flyout.
        /// </summary>
        public RelayCommand Hide { get; set; }

        public ElementTheme Theme {
            get { return AppX.Instance.Theme; }
            // The value lives in AppX, so this notification is what makes bound controls reread
            // it; without it they keep showing the old theme.
            set {
                AppX.Instance.Theme = value;
                OnPropertyChanged("Theme");
            }
        }

        public Languages Language {
            get { return AppX.Instance.Language; }
            set {
                AppX.Instance.Language = value;
                OnPropertyChanged("Language");
            }
        }
    }
}

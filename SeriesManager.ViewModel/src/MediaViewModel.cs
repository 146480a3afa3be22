using SeriesManager.Model;
using SeriesManager.Model.Banner;
using System.Windows.Input;
using Windows.UI.Xaml.Controls;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// The current series' banners; a fan art opens on its own page.
    /// </summary>
    public class MediaViewModel : ViewModelBase {
        public MediaViewModel() {
            OpenCommand = new DelegateCommand<ItemClickEventArgs>(E => NavigationService.Navigate<MediaDetailViewModel>(((FanArtBannerModel)E.ClickedItem).ID));
        }

        public SeriesModel Series {
            get { return AppX.Instance.Current; }
        }

        public ICommand OpenCommand { get; private set; }
    }
}

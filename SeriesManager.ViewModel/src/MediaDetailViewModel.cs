using SeriesManager.Model.Banner;
using System.Linq;
using System.Windows.Input;
using WinRTFramework.Common;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// One fan art of the current series (parameter: its ID), to be chosen as the series' fan art.
    /// </summary>
    public class MediaDetailViewModel : ViewModelBase {
        private FanArtBannerModel banner;

        public MediaDetailViewModel() {
            ChooseCommand = new RelayCommand(() => AppX.Instance.Current.FanArt = Banner);
        }

        public FanArtBannerModel Banner {
            get { return banner; }
            private set { SetProperty(ref banner, value); }
        }

        public ICommand ChooseCommand { get; private set; }

        public override void OnNavigatedTo(object navigationParameter) {
            Banner = AppX.Instance.Current.FanArtBanners.FirstOrDefault(B => B.ID == (int)navigationParameter);
        }
    }
}

using SeriesManager.Model;
using System.Threading.Tasks;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// Shown while the app starts and loads its series.
    /// </summary>
    public class SplashViewModel : ViewModelBase {
        /// <summary>
        /// Drops the cache of unsubscribed series, then loads the series in the app's language.
        /// </summary>
        public async Task DoWork() {
            await AppX.Instance.API.Clear();
            foreach (SeriesModel series in await AppX.Instance.API.Load(AppX.Instance.Language)) {
                AppX.Instance.Series.Add(series);
            }
        }
    }
}

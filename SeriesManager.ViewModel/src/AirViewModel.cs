namespace SeriesManager.ViewModel {
    /// <summary>
    /// The airing schedule: the coming episodes of the subscribed series, in AppX's five lists.
    /// </summary>
    public class AirViewModel : ViewModelBase {
        public AppX App {
            get { return AppX.Instance; }
        }
    }
}

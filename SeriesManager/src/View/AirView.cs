using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The airing schedule.
    /// </summary>
    public sealed class AirView : Page
    {
    }
}

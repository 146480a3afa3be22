using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// One fan art of the current series.
    /// </summary>
    public sealed class MediaDetailView : Page
    {
    }
}

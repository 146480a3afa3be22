using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// An episode.
    /// </summary>
    public sealed class EpisodeView : Page
    {
    }
}

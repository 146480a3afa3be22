using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// A season's episodes.
    /// </summary>
    public sealed class SeasonView : Page
    {
    }
}

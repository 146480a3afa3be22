using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// A series with its seasons.
    /// </summary>
    public sealed class SeriesView : Page
    {
    }
}

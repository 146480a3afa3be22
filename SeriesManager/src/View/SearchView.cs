using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The search for series.
    /// </summary>
    public sealed class SearchView : Page
    {
    }
}

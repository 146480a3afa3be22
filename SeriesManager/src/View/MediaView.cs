using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The current series' banners.
    /// </summary>
    public sealed class MediaView : Page
    {
    }
}

using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// Shown while the app starts.
    /// </summary>
    public sealed class SplashView : Page
    {
    }
}

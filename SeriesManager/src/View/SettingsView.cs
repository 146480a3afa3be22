using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The settings flyout's content.
    /// </summary>
    public sealed class SettingsView : Page
    {
    }
}

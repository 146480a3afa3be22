using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The current series' actors.
    /// </summary>
    public sealed class ActorView : Page
    {
    }
}

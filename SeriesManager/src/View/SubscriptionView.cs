using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The start page: the subscribed series.
    /// </summary>
    public sealed class SubscriptionView : Page
    {
    }
}

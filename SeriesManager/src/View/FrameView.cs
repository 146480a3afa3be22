using Windows.UI.Xaml.Controls;

namespace SeriesManager.View
{
    /// <summary>
    /// The window's content after the splash: the navigation bar and the frame of the pages.
    /// </summary>
    public sealed class FrameView : Page
    {
        public FrameView()
        {
            Navi = new Frame();
        }

        /// <summary>
        /// The frame the pages are shown in.
        /// </summary>
        public Frame Navi { get; private set; }
    }
}

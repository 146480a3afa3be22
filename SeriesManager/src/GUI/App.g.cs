// Stands in for what the XAML compiler generates from App.xaml on Windows: the program's entry
// point and InitializeComponent (App.xaml declares nothing).
using Windows.UI.Xaml;

namespace SeriesManager.GUI
{
    public sealed partial class App
    {
        public static void Main()
        {
            Application.Start(p => new App());
        }

        private void InitializeComponent()
        {
        }
    }
}

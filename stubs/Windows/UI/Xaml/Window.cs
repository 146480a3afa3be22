// Stand-in for the Windows Runtime (Windows.UI.Xaml): elements and the app's window, with no
// rendering. In place of a screen the window prints a line when its content changes.
using System;
using Windows.UI.Core;

namespace Windows.UI.Xaml
{
    public class DependencyObject
    {
        public CoreDispatcher Dispatcher
        {
            get { return CoreDispatcher.Main; }
        }
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        public object DataContext { get; set; }

        /// <summary>
        /// The host's line for what is on screen: element type, view model type, parameter.
        /// </summary>
        internal static void Print(string where, object element, object parameter = null)
        {
            object viewModel = element is FrameworkElement ? ((FrameworkElement)element).DataContext : null;
            Console.WriteLine(string.Join(" ", where + ":", element == null ? null : element.GetType().Name,
                viewModel == null ? null : viewModel.GetType().Name, parameter).TrimEnd());
        }
    }

    public sealed class Window
    {
        private UIElement content;

        public static Window Current { get; internal set; } = new Window();

        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                FrameworkElement.Print("window", value);
            }
        }

        public void Activate()
        {
        }
    }

    public enum ElementTheme
    {
        Default,
        Light,
        Dark
    }
}

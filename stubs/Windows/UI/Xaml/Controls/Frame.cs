// Stand-in for the Windows Runtime (Windows.UI.Xaml.Controls and .Navigation): pages, the frame
// that navigates between them, and the settings flyout, with no rendering. In place of a screen
// the frame prints a line for each navigation and the flyout one when shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Controls
{
    public class Page : FrameworkElement
    {
    }

    public class Frame : FrameworkElement
    {
        private readonly List<PageStackEntry> forwardStack = new List<PageStackEntry>();
        private PageStackEntry current;

        public Frame()
        {
            BackStack = new List<PageStackEntry>();
        }

        public event NavigatingCancelEventHandler Navigating;

        public event NavigatedEventHandler Navigated;

        /// <summary>
        /// The page on show, or null before the first navigation.
        /// </summary>
        public object Content { get; private set; }

        public IList<PageStackEntry> BackStack { get; private set; }

        public int BackStackDepth
        {
            get { return BackStack.Count; }
        }

        public bool CanGoBack
        {
            get { return BackStack.Count > 0; }
        }

        public bool CanGoForward
        {
            get { return forwardStack.Count > 0; }
        }

        /// <summary>
        /// Shows a new page of that type; the page left goes onto the back stack.
        /// </summary>
        public bool Navigate(Type sourcePageType, object parameter)
        {
            Go(new PageStackEntry(sourcePageType, parameter), null, BackStack);
            forwardStack.Clear();
            return true;
        }

        public void GoBack()
        {
            Go(BackStack.Last(), BackStack, forwardStack);
        }

        public void GoForward()
        {
            Go(forwardStack.Last(), forwardStack, BackStack);
        }

        /// <summary>
        /// The pages of the back stack, the page on show and those of the forward stack, each as
        /// its type and parameter, and the back stack's depth.
        /// </summary>
        public string GetNavigationState()
        {
            var entries = BackStack.Concat(new[] { current }).Concat(Enumerable.Reverse(forwardStack)).Where(E => E != null);
            return JsonSerializer.Serialize(new object[] { BackStackDepth, entries.Select(E => new[] { E.SourcePageType.AssemblyQualifiedName, E.Parameter }) });
        }

        private void Go(PageStackEntry entry, IList<PageStackEntry> from, IList<PageStackEntry> to)
        {
            if (Navigating != null)
                Navigating(this, new NavigatingCancelEventArgs());
            if (from != null)
                from.Remove(entry);
            if (current != null)
                to.Add(current);
            current = entry;
            Content = Activator.CreateInstance(entry.SourcePageType);
            if (Navigated != null)
                Navigated(this, new NavigationEventArgs(Content, entry.Parameter));
            Print("frame", Content, entry.Parameter);
        }
    }

    /// <summary>
    /// A settings panel at the screen's edge, holding a view.
    /// </summary>
    public class SettingsFlyout : FrameworkElement
    {
        /// <summary>
        /// The host's side: the flyout on screen, or null.
        /// </summary>
        public static SettingsFlyout Shown { get; private set; }

        public string Title { get; set; }

        public object Content { get; set; }

        /// <summary>
        /// Shows the flyout, opened from the settings pane.
        /// </summary>
        public void Show()
        {
            Shown = this;
            Print("flyout", Content);
        }

        /// <summary>
        /// Shows the flyout on its own, without the settings pane behind it.
        /// </summary>
        public void ShowIndependent()
        {
            Show();
        }

        public void Hide()
        {
            if (Shown == this)
                Shown = null;
        }
    }

    public sealed class ItemClickEventArgs
    {
        public object ClickedItem { get; set; }
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigatingCancelEventHandler(object sender, NavigatingCancelEventArgs e);

    public sealed class PageStackEntry
    {
        internal PageStackEntry(Type sourcePageType, object navigationParameter)
        {
            SourcePageType = sourcePageType;
            Parameter = navigationParameter;
        }

        public Type SourcePageType { get; private set; }

        public object Parameter { get; private set; }
    }

    public sealed class NavigatingCancelEventArgs
    {
    }

    public sealed class NavigationEventArgs
    {
        internal NavigationEventArgs(object content, object parameter)
        {
            Content = content;
            Parameter = parameter;
        }

        public object Content { get; private set; }

        public object Parameter { get; private set; }
    }
}

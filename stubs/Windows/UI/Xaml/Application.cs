// Stand-in for the Windows Runtime (Windows.UI.Xaml.Application) and for the part of Windows that
// runs an app: Start runs the app on the UI thread, launches it, then reads lifecycle events from
// standard input, one a line: "suspend" or "resume"; the end of input suspends and exits.
using System;
using System.IO;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Storage;
using Windows.UI.Core;

namespace Windows.UI.Xaml
{
    public delegate void ApplicationInitializationCallback(ApplicationInitializationCallbackParams p);

    public delegate void SuspendingEventHandler(object sender, SuspendingEventArgs e);

    public sealed class ApplicationInitializationCallbackParams
    {
    }

    public class Application
    {
        protected Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event SuspendingEventHandler Suspending;

        public event EventHandler<object> Resuming;

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        /// <summary>
        /// Runs the app: creates it through <paramref name="callback"/> in a new window and
        /// launches it with the first command-line argument, as a secondary tile passes it, and
        /// waits until the launch has ended. The previous state is Terminated when the last run
        /// ended suspended.
        /// </summary>
        public static void Start(ApplicationInitializationCallback callback)
        {
            string suspended = Path.Combine(ApplicationData.Current.LocalFolder.Path, "..", "suspended");
            var state = File.Exists(suspended) ? ApplicationExecutionState.Terminated : ApplicationExecutionState.NotRunning;
            string[] args = Environment.GetCommandLineArgs();
            File.Delete(suspended);
            Run(() =>
            {
                Window.Current = new Window();
                callback(new ApplicationInitializationCallbackParams());
                Current.OnLaunched(new LaunchActivatedEventArgs(args.Length > 1 ? args[1] : "", state));
            });
            CoreDispatcher.Main.WaitUntilIdle();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "suspend")
                    Suspend(suspended);
                else if (line == "resume")
                {
                    File.Delete(suspended);
                    Run(() => Current.Resuming?.Invoke(Current, null));
                }
            }
            Suspend(suspended);
        }

        /// <summary>
        /// Raises Suspending and waits until every deferral taken is complete.
        /// </summary>
        private static void Suspend(string suspended)
        {
            var e = new SuspendingEventArgs();
            Run(() => Current.Suspending?.Invoke(Current, e));
            e.SuspendingOperation.Pending.Signal();
            e.SuspendingOperation.Pending.Wait();
            File.WriteAllText(suspended, "");
            Console.WriteLine("suspended");
        }

        private static void Run(DispatchedHandler work)
        {
            CoreDispatcher.Main.RunAsync(CoreDispatcherPriority.Normal, work).Wait();
        }
    }
}

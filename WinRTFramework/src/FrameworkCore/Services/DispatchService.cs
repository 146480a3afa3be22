/*
 * Wraps one CoreDispatcher so view models can check for UI-thread access and queue work onto that
 * thread.
 */
using System.Threading.Tasks;
using Windows.UI.Core;
using WinRTFramework.Interfaces.Dispatcher;

namespace WinRTFramework.FrameworkCore.Services
{
    /// <summary>
    /// Runs work on the UI thread of a dispatcher.
    /// </summary>
    public class DispatchService : IDispatchService
    {
        private readonly CoreDispatcher _dispatcher;

        public DispatchService(CoreDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public bool HasThreadAccess
        {
            get { return _dispatcher.HasThreadAccess; }
        }

        /// <summary>
        /// Priority comes first in the dispatcher's own signature; here it comes last so it can
        /// default to Normal.
        /// </summary>
        public Task RunAsync(DispatchedHandler action, CoreDispatcherPriority priority = CoreDispatcherPriority.Normal)
        {
            return _dispatcher.RunAsync(priority, action);
        }
    }
}

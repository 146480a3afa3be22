/*
 * Dispatcher abstraction; WinRTContainer backs it with the root frame's dispatcher, and RunAsync
 * defaults to normal priority.
 */
using System.Threading.Tasks;
using Windows.UI.Core;

namespace WinRTFramework.Interfaces.Dispatcher
{
	public interface IDispatchService
	{
        bool HasThreadAccess { get; }

        Task RunAsync(DispatchedHandler action, CoreDispatcherPriority priority = CoreDispatcherPriority.Normal);
	}
}

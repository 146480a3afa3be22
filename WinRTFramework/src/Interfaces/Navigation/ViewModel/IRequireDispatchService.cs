/*
 * Marker through which WinRTContainer injects its dispatch service into a view model.
 */
using WinRTFramework.Interfaces.Dispatcher;

namespace WinRTFramework.Interfaces.Navigation.ViewModel
{
	public interface IRequireDispatchService
	{
		IDispatchService DispatchService { set; }
	}
}

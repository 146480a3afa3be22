/*
 * Marker through which either container injects its navigation service into a view model.
 */
namespace WinRTFramework.Interfaces.Navigation.ViewModel
{
	public interface IRequireNavigationService
	{
		INavigationService NavigationService { set; }
	}
}

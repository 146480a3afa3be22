/*
 * Callbacks a view model receives as navigation reaches it or leaves it.
 */
namespace WinRTFramework.Interfaces.Navigation.ViewModel
{
	public interface ICareAboutNavigationFlow
	{
		void OnNavigatedTo(object navigationParameter);

		void OnNavigatingFrom();

		void OnNavigatedFrom();
	}
}

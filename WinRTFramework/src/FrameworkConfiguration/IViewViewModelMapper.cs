/*
 * Maps view model types to view types and views back to view models, taking the navigation
 * parameter into account.
 */
namespace WinRTFramework.FrameworkConfiguration
{
	public interface IViewViewModelMapper
	{
		System.Type GetViewTypeForViewModelType(System.Type viewModelType, object navigationParameter);

		object GetViewModelForView(System.Type viewType, object navigationParameter);
	}
}

/*
 * Both containers implement this and pass themselves to the navigation manager as the injector.
 */
namespace WinRTFramework.FrameworkCore
{
	internal interface IServiceInjector
	{
		void InjectServicesIntoViewModel(object viewModel);
	}
}

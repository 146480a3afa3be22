/*
 * Looks up a localized string by resource key; WinRTContainer backs it with a ResourceLoader.
 */
namespace WinRTFramework.Interfaces.Resources
{
	public interface IResourceService
	{
		string GetString(string resource);
	}
}

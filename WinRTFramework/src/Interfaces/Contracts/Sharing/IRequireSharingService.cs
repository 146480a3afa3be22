/*
 * Marker through which WinRTContainer injects its sharing service into a view model.
 */
namespace WinRTFramework.Interfaces.Contracts.Sharing
{
	public interface IRequireSharingService
	{
		ISharingService SharingService { set; }
	}
}

/*
 * Marker through which WinRTContainer injects its resource service into a view model.
 */
using WinRTFramework.Interfaces.Resources;

namespace WinRTFramework.Interfaces.Resources.ViewModel
{
    public interface IRequireResourceService
    {
        IResourceService ResourceService { set; }
    }
}

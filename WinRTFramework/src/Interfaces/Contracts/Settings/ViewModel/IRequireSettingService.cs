/*
 * Marker through which WinRTContainer injects its setting service into a view model.
 */
namespace WinRTFramework.Interfaces.Contracts.Settings.ViewModel
{
    public interface IRequireSettingService
    {
        ISettingService SettingService { set; }
    }
}

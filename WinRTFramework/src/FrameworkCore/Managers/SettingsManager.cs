/*
 * Builds the settings pane's list afresh each time the pane asks for commands: every type the IoC
 * container registers that is an ISupportSettingsFlyout is resolved, sorted by DisplayOrder, and
 * listed under its Label. Choosing an entry passes that view model's type to SettingService.Show.
 * The returned manager keeps no state; all the work is in the pane handler.
 */
using System.Linq;
using Windows.UI.ApplicationSettings;
using WinRTFramework.FrameworkConfiguration;
using WinRTFramework.FrameworkCore.Services;
using WinRTFramework.Interfaces.Contracts.Settings.ViewModel;

namespace WinRTFramework.FrameworkCore.Managers
{
    /// <summary>
    /// Lists every registered settings view model in the settings pane, by display order, and
    /// shows the one chosen.
    /// </summary>
    internal class SettingsManager
    {
        public static SettingsManager CreateFrom(IIoCAdapter iocAdapter, IViewViewModelMapper viewViewModelMapper)
        {
            var settingService = new SettingService(iocAdapter, viewViewModelMapper);
            SettingsPane.GetForCurrentView().CommandsRequested += (pane, e) =>
            {
                // Instances are resolved on every request, so labels and order come from whatever
                // the container returns at the moment the pane opens.
                var flyouts = iocAdapter.GetAllRegisteredTypes()
                    .Where(T => typeof(ISupportSettingsFlyout).IsAssignableFrom(T))
                    .Select(T => (ISupportSettingsFlyout)iocAdapter.GetInstanceOfType(T))
                    .OrderBy(F => F.DisplayOrder);
                // The command Id is the instance's runtime type, which the invoked handler casts
                // back to Type for Show.
                foreach (ISupportSettingsFlyout flyout in flyouts)
                    e.Request.ApplicationCommands.Add(new SettingsCommand(flyout.GetType(), flyout.Label, C => settingService.Show((System.Type)C.Id)));
            };
            return new SettingsManager();
        }
    }
}

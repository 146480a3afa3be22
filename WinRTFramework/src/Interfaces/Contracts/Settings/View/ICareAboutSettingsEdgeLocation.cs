/*
 * A view implementing this is handed the settings pane's edge location through a set-only
 * property.
 */
using Windows.UI.ApplicationSettings;

namespace WinRTFramework.Interfaces.Contracts.Settings.View
{
    public interface ICareAboutSettingsEdgeLocation
    {
        SettingsEdgeLocation SettingsEdgeLocation { set; }
    }
}

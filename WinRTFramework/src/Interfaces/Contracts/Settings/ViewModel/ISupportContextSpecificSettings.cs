/*
 * Lets a view model supply its own settings flyout view models for the current context.
 */
using System.Collections.Generic;

namespace WinRTFramework.Interfaces.Contracts.Settings.ViewModel
{
    public interface ISupportContextSpecificSettings
    {
        IEnumerable<ISupportSettingsFlyout> GetSettingsFlyoutViewModels();
    }
}

/*
 * Settings flyout view model contract: ordering, label, and an injected command for hiding it.
 */
using WinRTFramework.Common;

namespace WinRTFramework.Interfaces.Contracts.Settings.ViewModel
{
    public interface ISupportSettingsFlyout
    {
        int DisplayOrder { get; }
        string Label { get; }
        RelayCommand Hide { set; }
    }
}

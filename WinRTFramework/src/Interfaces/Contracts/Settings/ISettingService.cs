using System;

namespace WinRTFramework.Interfaces.Contracts.Settings
{
    /// <summary>
    /// Manages the visibility of the app settings
    /// </summary>
    public interface ISettingService
    {
        /// <summary>
        /// The result reports whether the settings view was shown.
        /// </summary>
        bool Show(Type settingViewModelType);
        bool ShowIndependent(Type settingViewModelType);
    }
}

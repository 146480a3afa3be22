/*
 * Names the two sizes a settings flyout can take: Small or Large.
 */
namespace WinRTFramework.Contracts.Settings
{
    public enum SettingsFlyoutSize
    {
        Small,
        Large
    }
}

using Windows.ApplicationModel.DataTransfer;
using WinRTFramework.Interfaces.Contracts.Sharing;

namespace WinRTFramework.FrameworkCore.Services
{
    /// <summary>
    /// Opens the system's share UI.
    /// </summary>
    public class SharingService : ISharingService
    {
        public void ShowShareUI()
        {
            DataTransferManager.ShowShareUI();
        }
    }
}

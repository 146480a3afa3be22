using Windows.ApplicationModel.DataTransfer;
using WinRTFramework.Interfaces.Contracts.Sharing;

namespace WinRTFramework.FrameworkCore.Managers
{
    /// <summary>
    /// Hands the share pane's data request to the view model on screen, when it shares.
    /// </summary>
    internal class SharingSourceManager
    {
        public SharingSourceManager()
        {
            DataTransferManager.GetForCurrentView().DataRequested += (manager, e) =>
            {
                var viewModel = NavigationManager.ViewModelOnScreen as ISupportSharingSourceContract;
                if (viewModel != null)
                    viewModel.OnShareRequested(e.Request);
            };
        }
    }
}

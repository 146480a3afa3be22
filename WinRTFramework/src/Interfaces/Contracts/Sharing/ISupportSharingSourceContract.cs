/*
 * View models acting as share sources fill the DataRequest and also receive the sharing service.
 */
using Windows.ApplicationModel.DataTransfer;

namespace WinRTFramework.Interfaces.Contracts.Sharing
{
    public interface ISupportSharingSourceContract : IRequireSharingService
    {
        void OnShareRequested(DataRequest dataRequest);
    }
}

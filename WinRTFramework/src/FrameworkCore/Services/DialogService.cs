/*
 * Shows a titled message in a system popup dialog; the returned task completes once the user
 * dismisses it.
 */
using System.Threading.Tasks;
using Windows.UI.Popups;
using WinRTFramework.Interfaces.Dialog;

namespace WinRTFramework.FrameworkCore.Services
{
    public class DialogService : IDialogService
    {
        public async Task ShowAsync(string message, string title)
        {
            var messageDialog = new MessageDialog(message, title);
            await messageDialog.ShowAsync();
        }
    }
}

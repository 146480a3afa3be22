/*
 * Contract for showing a titled message asynchronously, implemented by DialogService.
 */
using System.Threading.Tasks;

namespace WinRTFramework.Interfaces.Dialog
{
    public interface IDialogService
    {
        Task ShowAsync(string message, string title);
    }
}

/*
 * Marks a view model that receives an IDialogService through a set-only property.
 */
namespace WinRTFramework.Interfaces.Dialog.ViewModel
{
    public interface IRequireDialogService
    {
        IDialogService DialogService { set; }
    }
}

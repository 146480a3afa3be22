/*
 * Picks which view model type to show when the app is activated by search.
 */
using System;

namespace WinRTFramework.Interfaces.Contracts.Search
{
    public interface ISearchActivationViewModelTypeSelector
    {
        Type GetViewModelTypeForSearchActivation(string language, string queryText);
    }
}

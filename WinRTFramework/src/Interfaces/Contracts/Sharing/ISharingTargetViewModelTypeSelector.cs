/*
 * Chooses the view model type for a share-target activation from the shared data formats.
 */
using System;
using System.Collections.Generic;

namespace WinRTFramework.Interfaces.Contracts.Sharing
{
    public interface ISharingTargetViewModelTypeSelector
    {
        Type GetViewModelTypeForSharedDataTypes(IEnumerable<string> sharedDataTypes);
    }
}

using System;
using System.Collections.Generic;

namespace WinRTFramework.Interfaces.AppStates
{
    /// <summary>
    /// This interfaces should be implemented by ViewModels that want to save transient state data.
    /// </summary>
    public interface ISupportTransientState
    {
        /// <summary>
        /// Should be used to save the transient state data.
        /// </summary>
        /// <param name="state">The transient state object. E.g. a search text.</param>
        void UpdateTransientState(object state);

        /// <summary>
        /// Should return the transient state. This method is called befor suspending to save the transient state.
        /// </summary>
        /// <returns></returns>
        object GetTransientState();

        /// <summary>
        /// Should return all Types that are used for the serializable transient state object.
        /// </summary>
        /// <returns>IEnumerable&lt;Type></returns>
        IEnumerable<Type> GetTransientStateTypes();
    }
}

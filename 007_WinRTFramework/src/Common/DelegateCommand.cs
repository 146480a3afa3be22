using System;

namespace WinRTFramework.Common
{
    public partial class DelegateCommand : DelegateCommand<object>
    {
        /// <summary>
        /// Parameterless action with an always-true predicate, so the command can always execute.
        /// </summary>
        public DelegateCommand(Action execute)
            : this(execute, () => true)
        {
        }
    }
}

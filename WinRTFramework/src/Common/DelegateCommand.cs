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

        /// <summary>
        /// Parameterless action and predicate; the command's parameter is ignored.
        /// </summary>
        public DelegateCommand(Action execute, Func<bool> canExecute)
            : base(parameter => execute(), parameter => canExecute())
        {
        }
    }
}

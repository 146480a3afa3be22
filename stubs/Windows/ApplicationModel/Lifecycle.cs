// Stand-in for the Windows Runtime (Windows.ApplicationModel): the arguments of launching and
// suspending an app; Application.Start raises them.
using System.Threading;

namespace Windows.ApplicationModel
{
    public sealed class SuspendingEventArgs
    {
        internal SuspendingEventArgs()
        {
            SuspendingOperation = new SuspendingOperation();
        }

        public SuspendingOperation SuspendingOperation { get; private set; }
    }

    /// <summary>
    /// This stub has no Deadline, unlike the Windows Runtime's SuspendingOperation, which reports
    /// when suspending must finish.
    /// </summary>
    public sealed class SuspendingOperation
    {
        /// <summary>
        /// The host's count, plus one for each deferral not yet complete.
        /// </summary>
        internal readonly CountdownEvent Pending = new CountdownEvent(1);

        public SuspendingDeferral GetDeferral()
        {
            Pending.AddCount();
            return new SuspendingDeferral(Pending);
        }
    }

    public sealed class SuspendingDeferral
    {
        private readonly CountdownEvent pending;

        internal SuspendingDeferral(CountdownEvent pending)
        {
            this.pending = pending;
        }

        public void Complete()
        {
            pending.Signal();
        }
    }
}

namespace Windows.ApplicationModel.Activation
{
    /// <summary>
    /// This stub defines only two states; the Windows Runtime enum also has Running, Suspended and
    /// ClosedByUser.
    /// </summary>
    public enum ApplicationExecutionState
    {
        NotRunning = 0,
        Terminated = 3
    }

    public sealed class LaunchActivatedEventArgs
    {
        internal LaunchActivatedEventArgs(string arguments, ApplicationExecutionState previousExecutionState)
        {
            Arguments = arguments;
            PreviousExecutionState = previousExecutionState;
        }

        public string Arguments { get; private set; }

        public ApplicationExecutionState PreviousExecutionState { get; private set; }
    }
}

// Stand-in for the Windows Runtime (Windows.UI.Core): the app's one UI thread. Work queued on it
// runs in order, and awaits on it come back to it, as its SynchronizationContext posts there.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Windows.UI.Core
{
    public delegate void DispatchedHandler();

    public enum CoreDispatcherPriority
    {
        Normal = 0
    }

    public sealed class CoreDispatcher
    {
        /// <summary>
        /// The dispatcher of the app's window; every element has it.
        /// </summary>
        internal static readonly CoreDispatcher Main = new CoreDispatcher();

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;
        private int running;

        private CoreDispatcher()
        {
            thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherContext(this));
                foreach (Action work in queue.GetConsumingEnumerable())
                    work();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public bool HasThreadAccess
        {
            get { return Thread.CurrentThread == thread; }
        }

        /// <summary>
        /// Queues <paramref name="agileCallback"/> on the UI thread; the task ends when it has run.
        /// </summary>
        public Task RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            var done = new TaskCompletionSource<object>();
            queue.Add(() =>
            {
                try
                {
                    agileCallback();
                    done.SetResult(null);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>
        /// Waits until the async void methods started on the UI thread, such as an app's
        /// OnLaunched, have ended.
        /// </summary>
        internal void WaitUntilIdle()
        {
            while (Volatile.Read(ref running) > 0)
                Thread.Sleep(10);
        }

        private sealed class DispatcherContext : SynchronizationContext
        {
            private readonly CoreDispatcher dispatcher;

            public DispatcherContext(CoreDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                dispatcher.queue.Add(() => d(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref dispatcher.running);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref dispatcher.running);
            }
        }
    }
}

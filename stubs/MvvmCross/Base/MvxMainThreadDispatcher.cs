// Stand-in for MvvmCross (IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher,
// MvxMainThreadDispatcher): runs the given action for the main thread; this portable dispatcher
// runs it on the calling thread, and a platform dispatcher may override RequestMainThreadAction.
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);

        bool IsOnMainThread { get; }
    }

    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);

        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
    }

    public class MvxMainThreadDispatcher : IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher
    {
        /// <summary>
        /// Fixed at true in this stub. MvvmCross's platform dispatchers check whether the caller is
        /// really on the UI thread.
        /// </summary>
        public virtual bool IsOnMainThread => true;

        public virtual bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            Run(action, maskExceptions);
            return true;
        }

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            RequestMainThreadAction(() =>
            {
                try
                {
                    Run(action, maskExceptions);
                    completion.TrySetResult(true);
                }
                catch (Exception exception)
                {
                    completion.TrySetException(exception);
                }
            }, false);
            return completion.Task;
        }

        public Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            RequestMainThreadAction(async () =>
            {
                try
                {
                    await action();
                    completion.TrySetResult(true);
                }
                catch (Exception exception)
                {
                    if (maskExceptions)
                    {
                        Trace.WriteLine($"Exception masked on the main thread: {exception}");
                        completion.TrySetResult(false);
                    }
                    else
                    {
                        completion.TrySetException(exception);
                    }
                }
            }, false);
            return completion.Task;
        }

        private static void Run(Action action, bool maskExceptions)
        {
            if (!maskExceptions)
            {
                action();
                return;
            }

            try
            {
                action();
            }
            catch (Exception exception)
            {
                Trace.WriteLine($"Exception masked on the main thread: {exception}");
            }
        }
    }
}

// Stand-in for MvvmCross (MvxMainThreadDispatchingObject): the base of view models that hands
// actions to the registered main-thread dispatcher, or runs them at once when none is registered.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public abstract class MvxMainThreadDispatchingObject
    {
        private static readonly MvxMainThreadDispatcher DefaultDispatcher = new MvxMainThreadDispatcher();

        private static IMvxMainThreadAsyncDispatcher Dispatcher
        {
            get
            {
                IMvxMainThreadAsyncDispatcher dispatcher = null;
                Mvx.IoCProvider?.TryResolve(out dispatcher);
                return dispatcher ?? DefaultDispatcher;
            }
        }

        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            Dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
        }

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            return Dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
        }
    }
}

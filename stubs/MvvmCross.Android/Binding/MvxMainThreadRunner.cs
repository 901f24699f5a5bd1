// Stand-in for MvvmCross's binding core (how bindings and list adapters reach the main thread):
// an action runs at once on the main thread (or when no dispatcher is registered), else it is
// handed to the registered main-thread dispatcher.
using System;
using MvvmCross.Base;

namespace MvvmCross.Binding
{
    internal static class MvxMainThreadRunner
    {
        public static void Run(Action action)
        {
            var provider = Mvx.IoCProvider;
            var dispatcher = provider != null && provider.TryResolve<IMvxMainThreadDispatcher>(out var found) ? found : null;
            if (dispatcher == null || dispatcher.IsOnMainThread)
            {
                action();
            }
            else
            {
                dispatcher.RequestMainThreadAction(action, false);
            }
        }
    }
}

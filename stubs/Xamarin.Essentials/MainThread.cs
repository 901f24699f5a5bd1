// Stand-in for Xamarin.Essentials (MainThread): the host has one UI flow, so an action for the
// main thread runs at once on the calling thread.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => true;

        public static void BeginInvokeOnMainThread(Action action)
        {
            action();
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception exception)
            {
                return Task.FromException(exception);
            }
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return funcTask();
        }
    }
}

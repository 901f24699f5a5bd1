using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LorviNo.Core.Utils
{
    /// <summary>
    /// Runs actions on the UI thread through Xamarin.Essentials' MainThread.
    /// </summary>
    public class XamarinEssentials : IXamarinEssentials
    {
        public void RunOnUiThread(Action action)
        {
            MainThread.BeginInvokeOnMainThread(action);
        }

        public Task RunOnUiThreadAsync(Action action)
        {
            return MainThread.InvokeOnMainThreadAsync(action);
        }
    }
}

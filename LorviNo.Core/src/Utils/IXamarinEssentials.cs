/*
 * Declares ways to run an action on the UI thread, optionally awaitable.
 */
using System;
using System.Threading.Tasks;

namespace LorviNo.Core.Utils {
    public interface IXamarinEssentials {
        void RunOnUiThread(Action action);

        Task RunOnUiThreadAsync(Action action);
    }
}

/*
 * Runs the given action on the UI thread.
 */
using System;

namespace LorviNo.Core.Utils
{
    public interface IThreadService
    {
        void RunOnUiThread(Action action);
    }
}

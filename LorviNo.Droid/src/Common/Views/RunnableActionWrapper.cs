using System;
using Java.Lang;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Runs an Action where Android asks for a Runnable (animation end actions, posts).
    /// </summary>
    public class RunnableActionWrapper : Java.Lang.Object, IRunnable
    {
        private readonly Action _action;

        public RunnableActionWrapper(Action action)
        {
            _action = action;
        }

        public void Run()
        {
            _action?.Invoke();
        }
    }
}

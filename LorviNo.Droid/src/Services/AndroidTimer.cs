using System;
using Android.OS;
using LorviNo.Core.Services.Timer;

namespace LorviNo.Droid.Services
{
    /// <summary>
    /// A repeating timer on the main looper: Tick is raised on the main thread once per tick
    /// duration until Stop.
    /// </summary>
    public class AndroidTimer : ITimer
    {
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private long _tickMilliseconds;

        public bool IsRunning { get; private set; }

        public event Action Tick;

        public void Start(TimeSpan tickDuration)
        {
            Stop();
            _tickMilliseconds = Math.Max(1, (long)tickDuration.TotalMilliseconds);
            IsRunning = true;
            _handler.PostDelayed(OnTick, _tickMilliseconds);
        }

        public void Stop()
        {
            IsRunning = false;
            _handler.RemoveCallbacks(OnTick);
        }

        private void OnTick()
        {
            if (!IsRunning)
            {
                return;
            }

            Tick?.Invoke();

            if (IsRunning)
            {
                _handler.PostDelayed(OnTick, _tickMilliseconds);
            }
        }
    }
}

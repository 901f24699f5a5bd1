/*
 * Declares a timer started with a tick interval that raises Tick.
 */
using System;

namespace LorviNo.Core.Services.Timer {
    public interface ITimer {
        void Start(TimeSpan tickDuration);

        void Stop();

        bool IsRunning { get; }

        event Action Tick;
    }
}

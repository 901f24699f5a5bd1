/*
 * Base for periodic jobs driven by a one-shot timer. Each elapse disarms the timer and runs
 * OnExecuted, sending any exception to ExceptionGuard. It then re-arms through Start unless Stop
 * was called during the run.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using LorviNo.Core.Services.Exceptions;

namespace LorviNo.Core.Services.Jobs
{
    public abstract class Job
    {
        public TimeSpan ExecutePeriod { get; set; } = TimeSpan.FromSeconds(30);
        public bool IsRunning { get; private set; }

        public virtual bool ShouldTriggerOnStart => false;

        private readonly System.Timers.Timer _timer = new System.Timers.Timer();
        private bool _stopRequested;

        protected Job() { }

        protected abstract Task OnExecuted();

        public async Task Start()
        {
            if (IsRunning)
                return;

            _stopRequested = false;
            IsRunning = true;
            // The handler is attached on every Start and detached in Stop; the IsRunning guard
            // keeps it to a single subscription.
            _timer.Elapsed += _timer_Elapsed;
            _timer.Interval = ExecutePeriod.TotalMilliseconds;
            _timer.Enabled = true;
            // With no AutoReset, each period fires once, and re-arming is left to Executed.
            _timer.AutoReset = false;

            // Jobs that trigger on start also run once immediately, before the first period
            // elapses.
            if (ShouldTriggerOnStart)
                await OnExecuted();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Stop();
            // Reset after Stop, so only a Stop that arrives while OnExecuted runs prevents
            // re-arming.
            _stopRequested = false;
            Executed();
        }

        public void Stop()
        {
            // Also marks a run in progress, so that it does not re-arm the job when it ends.
            _stopRequested = true;
            if (!IsRunning)
                return;

            _timer.Elapsed -= _timer_Elapsed;
            _timer.Stop();
            IsRunning = false;
        }

        private async Task Executed()
        {
            try
            {
                await OnExecuted();
            }
            catch (Exception e)
            {
                ServicesLocation.ExceptionGuard.OnException(e);
            }
            if (!_stopRequested)
                await Start();
        }
    }
}

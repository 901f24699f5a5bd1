// Stand-in for Android's main-thread SynchronizationContext (Xamarin's AndroidSynchronizationContext):
// the main looper's thread carries a context that posts to the looper, so continuations and
// ObserveOn(SynchronizationContext.Current) on the main thread come back to it.
using System.Threading;

namespace Android.OS
{
    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state), 0, null);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            _looper.Post(() =>
            {
                try
                {
                    d(state);
                }
                finally
                {
                    done.Set();
                }
            }, 0, null);
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}

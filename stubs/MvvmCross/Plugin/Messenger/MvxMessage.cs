// Stand-in for MvvmCross's Messenger plugin (MvxMessage, MvxSubscriptionToken, MvxReference): the
// message base with its sender, and the token whose disposal ends a subscription.
using System;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly object _deliveryAction;
        private Action _disposeMe;

        internal MvxSubscriptionToken(Guid id, object deliveryAction, Action disposeMe)
        {
            Id = id;
            _deliveryAction = deliveryAction;
            _disposeMe = disposeMe;
        }

        public Guid Id { get; }

        /// <summary>
        /// Ends the subscription. A weak subscription also ends once its token is no longer
        /// referenced, since the token keeps the delivery action alive.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Interlocked.Exchange(ref _disposeMe, null)?.Invoke();
        }
    }
}

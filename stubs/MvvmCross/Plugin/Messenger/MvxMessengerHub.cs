// Stand-in for MvvmCross's Messenger plugin (IMvxMessenger, MvxMessengerHub): publish/subscribe
// by message type with real delivery to live subscribers, on the publishing thread, the main
// thread dispatcher or the thread pool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnThreadPool<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;

        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;

        int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;

        void Publish(MvxMessage message);
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, action => action());
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, action =>
            {
                if (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxMainThreadAsyncDispatcher>(out var dispatcher))
                {
                    dispatcher.ExecuteOnMainThreadAsync(action);
                }
                else
                {
                    action();
                }
            });
        }

        public MvxSubscriptionToken SubscribeOnThreadPool<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, action => Task.Run(action));
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
        {
            if (subscriptionToken == null)
            {
                return;
            }

            RemoveSubscription(typeof(TMessage), subscriptionToken.Id);
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            return CountSubscriptionsFor<TMessage>() > 0;
        }

        public int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            return LiveSubscriptions(typeof(TMessage)).Count;
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            // Publish<TMessage> looks up subscribers by the type argument, not by the message's
            // own type, so a call made with TMessage as MvxMessage reaches only subscribers of
            // MvxMessage itself. MvvmCross's hub instead logs a warning in that case and publishes
            // under message.GetType().
            Publish(message, typeof(TMessage));
        }

        public void Publish(MvxMessage message)
        {
            Publish(message, message?.GetType());
        }

        private void Publish(MvxMessage message, Type messageType)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            foreach (var subscription in LiveSubscriptions(messageType))
            {
                subscription.Deliver(message);
            }
        }

        private MvxSubscriptionToken AddSubscription<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, Action<Action> dispatch)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException(nameof(deliveryAction));
            }

            var id = Guid.NewGuid();
            var subscription = new Subscription(deliveryAction, reference, dispatch, (action, message) => ((Action<TMessage>)action)((TMessage)message));
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var ofType))
                {
                    _subscriptions[typeof(TMessage)] = ofType = new Dictionary<Guid, Subscription>();
                }

                ofType[id] = subscription;
            }

            // MvvmCross's hub publishes an MvxSubscriberChangeMessage when the subscriber count
            // for a message type changes, as on a subscribe or an unsubscribe. This stub adds and
            // removes subscriptions without publishing any such message.
            return new MvxSubscriptionToken(id, deliveryAction, () => RemoveSubscription(typeof(TMessage), id));
        }

        private void RemoveSubscription(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                if (_subscriptions.TryGetValue(messageType, out var ofType))
                {
                    ofType.Remove(id);
                }
            }
        }

        /// <summary>
        /// Subscriptions whose weakly held action was collected are purged here.
        /// </summary>
        private List<Subscription> LiveSubscriptions(Type messageType)
        {
            lock (_subscriptions)
            {
                if (messageType == null || !_subscriptions.TryGetValue(messageType, out var ofType))
                {
                    return new List<Subscription>();
                }

                foreach (var dead in ofType.Where(pair => !pair.Value.IsAlive).Select(pair => pair.Key).ToList())
                {
                    ofType.Remove(dead);
                }

                return ofType.Values.ToList();
            }
        }

        private sealed class Subscription
        {
            private readonly Delegate _strongAction;
            private readonly WeakReference<Delegate> _weakAction;
            private readonly Action<Action> _dispatch;
            private readonly Action<Delegate, MvxMessage> _invoke;

            public Subscription(Delegate deliveryAction, MvxReference reference, Action<Action> dispatch, Action<Delegate, MvxMessage> invoke)
            {
                if (reference == MvxReference.Strong)
                {
                    _strongAction = deliveryAction;
                }
                else
                {
                    _weakAction = new WeakReference<Delegate>(deliveryAction);
                }

                _dispatch = dispatch;
                _invoke = invoke;
            }

            public bool IsAlive => _strongAction != null || _weakAction.TryGetTarget(out _);

            public void Deliver(MvxMessage message)
            {
                var action = _strongAction;
                if (action == null && !_weakAction.TryGetTarget(out action))
                {
                    return;
                }

                _dispatch(() => _invoke(action, message));
            }
        }
    }
}

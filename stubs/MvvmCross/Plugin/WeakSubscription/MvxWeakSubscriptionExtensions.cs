// Stand-in for MvvmCross's WeakSubscription plugin (WeakSubscribe): subscribes a handler to a
// PropertyChanged or CollectionChanged event without keeping the handler's target alive; keep the
// returned subscription and dispose it to detach.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Plugin.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
        {
            return new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);
        }

        public static MvxNotifyCollectionChangedEventSubscription WeakSubscribe(this INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            return new MvxNotifyCollectionChangedEventSubscription(source, eventHandler);
        }
    }
}

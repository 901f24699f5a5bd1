// Stand-in for MvvmCross (MvxWeakEventSubscription and its PropertyChanged/CollectionChanged
// forms): an event subscription that does not keep the handler's target alive; it detaches
// itself once the target is collected or the subscription is disposed.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    public abstract class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable
        where TSource : class
        where TEventArgs : EventArgs
    {
        private readonly WeakReference<TSource> _source;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private bool _subscribed;

        protected MvxWeakEventSubscription(TSource source, EventHandler<TEventArgs> handler)
        {
            _source = new WeakReference<TSource>(source ?? throw new ArgumentNullException(nameof(source)));
            _target = handler.Target == null ? null : new WeakReference(handler.Target);
            _method = handler.Method;
        }

        public void Dispose()
        {
            if (_subscribed && _source.TryGetTarget(out var source))
            {
                RemoveHandler(source);
            }

            _subscribed = false;
        }

        protected void Subscribe()
        {
            if (_source.TryGetTarget(out var source))
            {
                AddHandler(source);
                _subscribed = true;
            }
        }

        protected abstract void AddHandler(TSource source);

        protected abstract void RemoveHandler(TSource source);

        protected void OnSourceEvent(object sender, TEventArgs e)
        {
            object target = null;
            if (_target != null)
            {
                target = _target.Target;
                if (target == null)
                {
                    Dispose();
                    return;
                }
            }

            var handler = (EventHandler<TEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<TEventArgs>), target, _method);
            handler(sender, e);
        }
    }

    public sealed class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>
    {
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
            : base(source, handler)
        {
            Subscribe();
        }

        protected override void AddHandler(INotifyPropertyChanged source)
        {
            source.PropertyChanged += OnPropertyChanged;
        }

        protected override void RemoveHandler(INotifyPropertyChanged source)
        {
            source.PropertyChanged -= OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnSourceEvent(sender, e);
        }
    }

    public sealed class MvxNotifyCollectionChangedEventSubscription : MvxWeakEventSubscription<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
    {
        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
            : base(source, handler)
        {
            Subscribe();
        }

        protected override void AddHandler(INotifyCollectionChanged source)
        {
            source.CollectionChanged += OnCollectionChanged;
        }

        protected override void RemoveHandler(INotifyCollectionChanged source)
        {
            source.CollectionChanged -= OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnSourceEvent(sender, e);
        }
    }
}

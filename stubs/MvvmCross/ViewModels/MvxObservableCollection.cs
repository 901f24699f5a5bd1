// Stand-in for MvvmCross (MvxObservableCollection): an ObservableCollection with the range
// operations the view models call, each raising one collection change.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MvvmCross.ViewModels
{
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var added = items.ToList();
            if (added.Count == 0)
            {
                return;
            }

            CheckReentrancy();
            var startIndex = Count;
            foreach (var item in added)
            {
                Items.Add(item);
            }

            RaiseCountAndIndexerChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
        }

        public void RemoveItems(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            CheckReentrancy();
            var removedAny = false;
            foreach (var item in items.ToList())
            {
                removedAny |= Items.Remove(item);
            }

            if (!removedAny)
            {
                return;
            }

            RaiseCountAndIndexerChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(int start, int count)
        {
            if (start < 0 || count < 0 || start + count > Count)
            {
                throw new ArgumentOutOfRangeException(nameof(start));
            }

            if (count == 0)
            {
                return;
            }

            CheckReentrancy();
            var removed = Items.Skip(start).Take(count).ToList();
            for (var i = 0; i < count; i++)
            {
                Items.RemoveAt(start);
            }

            RaiseCountAndIndexerChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, start));
        }

        private void RaiseCountAndIndexerChanged()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }
    }
}

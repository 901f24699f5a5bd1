/*
 * Keeps only the most recent items up to a fixed limit, dropping the oldest after each enqueue.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace LorviNo.Core.Utils
{
	public class FixedSizedQueue<T>
    {
        private ConcurrentQueue<T> _queue = new();
        private object lockObject = new();
        private int _limit;

        public FixedSizedQueue(int limit) => _limit = limit;

        public void Enqueue(T obj)
        {
            _queue.Enqueue(obj);

            // Trims from the front until the count is within the limit. With limit 3, the fourth
            // enqueue removes the first item; with limit 0, every item is removed at once.
            lock (lockObject)
            {
                while (_queue.Count > _limit && _queue.TryDequeue(out _));
            }
        }

        public IList<T> ToList()
        {
            return _queue.ToList();
        }

        public bool Any() => _queue.Any();
    }
}

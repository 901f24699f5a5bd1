using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace LorviNo.Core.Utils
{
	/// <summary>
	/// Keeps at most the newest limit items and drops the oldest. With limit 3, a fourth Enqueue
	/// removes the first item.
	/// </summary>
	public class FixedSizedQueue<T>
    {
        private ConcurrentQueue<T> q = new();
        private object lockObject = new();
        private int _limit;

        public FixedSizedQueue(int limit) => _limit = limit;

        public void Enqueue(T obj)
        {
            q.Enqueue(obj);

            // The lock serialises trimming, so concurrent calls cannot each dequeue. Enqueue
            // itself is outside it, so Count can briefly exceed the limit.
            lock (lockObject)
            {
                while (q.Count > _limit && q.TryDequeue(out _));
            }
        }

        public IList<T> ToList()
        {
            return q.ToList();
        }

        public bool Any() => q.Any();
    }
}

// Stand-in for MvvmCross's binding core (MvxEnumerableExtensions): Count, ElementAt and
// GetPosition over an untyped IEnumerable, as item sources are.
using System.Collections;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }

            if (enumerable is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        public static object ElementAt(this IEnumerable enumerable, int position)
        {
            if (enumerable is IList list)
            {
                return list[position];
            }

            var index = 0;
            foreach (var item in enumerable)
            {
                if (index++ == position)
                {
                    return item;
                }
            }

            throw new System.ArgumentOutOfRangeException(nameof(position));
        }

        /// <summary>
        /// The index of the first element equal to value, or -1.
        /// </summary>
        public static int GetPosition(this IEnumerable enumerable, object value)
        {
            if (enumerable == null)
            {
                return -1;
            }

            var index = 0;
            foreach (var item in enumerable)
            {
                if (Equals(item, value))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}

/*
 * Equality comparer over object that tests identity with object ==, hashing null as 0 and anything
 * else with the object's own GetHashCode.
 */
using System.Collections.Generic;

namespace LorviNo.Core.Extensions.DotNet
{
    public class ReferenceEqualityComparer : EqualityComparer<object>
    {
        public override bool Equals(object x, object y)
        {
            return x == y;
        }

        public override int GetHashCode(object obj)
        {
            if (obj == null)
                return 0;
            return obj.GetHashCode();
        }
    }
}

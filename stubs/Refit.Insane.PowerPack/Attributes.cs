// Stand-in for Refit.Insane.PowerPack: the attributes that mark a Refit method's retry count and
// cache lifetime. The service that runs the calls (RefitRestService in LorviNo.Networking) reads them.
using System;

namespace Refit.Insane.PowerPack.Retry
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
    public class RefitRetryAttribute : Attribute
    {
        public RefitRetryAttribute(int retryCount)
        {
            RetryCount = retryCount;
        }

        public int RetryCount { get; }
    }
}

namespace Refit.Insane.PowerPack.Caching
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RefitCacheAttribute : Attribute
    {
        public RefitCacheAttribute(int cacheTtlInSeconds)
        {
            CacheTtl = TimeSpan.FromSeconds(cacheTtlInSeconds);
        }

        public TimeSpan CacheTtl { get; }
    }
}

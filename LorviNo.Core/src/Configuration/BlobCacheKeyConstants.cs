/*
 * Holds the string keys under which first-run and tutorial flags and an avatar are stored in a
 * cache.
 */
namespace LorviNo.Core.Configuration
{
    public class BlobCacheKeyConstants
    {
        public const string IsFirstRunKey = "IsFirstRun";
        public const string HasSeenTutorialBefore = "HasSeenTutorialBefore";
        public const string AvatarCacheKey = "avatar_cache_key";
        
    }
}

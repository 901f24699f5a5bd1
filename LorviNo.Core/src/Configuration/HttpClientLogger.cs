/*
 * Provides a static Initialize entry point whose body performs no work.
 */
namespace LorviNo.Core.Configuration
{
    class HttpClientLogger
    {
        public static void Initialize()
        {
        }
    }
}

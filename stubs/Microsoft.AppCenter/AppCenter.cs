// Stand-in for Microsoft.AppCenter (AppCenter): Start records the app secret and the services
// started; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> StartedServices = new List<Type>();

        /// <summary>
        /// The real AppCenter class exposes no app secret; this stub keeps the one last passed to
        /// Start.
        /// </summary>
        public static string AppSecret { get; private set; }

        public static IReadOnlyList<Type> Services
        {
            get
            {
                lock (StartedServices)
                {
                    return StartedServices.ToList();
                }
            }
        }

        public static void Start(string appSecret, params Type[] services)
        {
            lock (StartedServices)
            {
                AppSecret = appSecret;
                StartedServices.AddRange(services.Where(service => !StartedServices.Contains(service)));
            }
        }

        internal static void Log(string line)
        {
            Console.Error.WriteLine("[AppCenter] " + line);
        }
    }
}

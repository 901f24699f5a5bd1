// Stand-in for Xamarin.Essentials (VersionTracking): the versions this app has run as are kept
// in Preferences; the first launch ever is one with no version recorded before it.
using System;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        private const string VersionsKey = "VersionTracking.Versions";
        private static readonly object Lock = new object();
        private static bool _tracked;
        private static bool _isFirstLaunchEver;

        public static bool IsFirstLaunchEver
        {
            get
            {
                Track();
                return _isFirstLaunchEver;
            }
        }

        /// <summary>
        /// Records this run's version once per process.
        /// </summary>
        public static void Track()
        {
            lock (Lock)
            {
                if (_tracked)
                {
                    return;
                }

                var versions = (Preferences.Get(VersionsKey, null) ?? string.Empty)
                               .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                               .ToList();
                _isFirstLaunchEver = versions.Count == 0;
                if (!versions.Contains(AppInfo.VersionString))
                {
                    versions.Add(AppInfo.VersionString);
                    Preferences.Set(VersionsKey, string.Join("|", versions));
                }

                _tracked = true;
            }
        }
    }
}

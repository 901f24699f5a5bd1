// Stand-in for Plugin.ExternalMaps (CrossExternalMaps, IExternalMaps, NavigationType): no maps app
// exists here; each navigation the app asks for is kept in a list and raised as an event for the
// host to show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.ExternalMaps.Abstractions;

namespace Plugin.ExternalMaps.Abstractions
{
    public enum NavigationType
    {
        Default,
        Walking,
        Driving
    }

    public interface IExternalMaps
    {
        Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default);
    }
}

namespace Plugin.ExternalMaps
{
    public class ExternalMapsNavigation
    {
        internal ExternalMapsNavigation(string name, double latitude, double longitude, NavigationType navigationType)
        {
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            NavigationType = navigationType;
        }

        public string Name { get; }

        public double Latitude { get; }

        public double Longitude { get; }

        public NavigationType NavigationType { get; }
    }

    public static class CrossExternalMaps
    {
        public static IExternalMaps Current { get; set; } = new ExternalMapsImplementation();
    }

    public class ExternalMapsImplementation : IExternalMaps
    {
        private readonly List<ExternalMapsNavigation> _navigations = new List<ExternalMapsNavigation>();

        public event Action<ExternalMapsNavigation> NavigationRequested;

        public IReadOnlyList<ExternalMapsNavigation> Navigations
        {
            get
            {
                lock (_navigations)
                {
                    return _navigations.ToList();
                }
            }
        }

        public Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default)
        {
            var navigation = new ExternalMapsNavigation(name, latitude, longitude, navigationType);
            lock (_navigations)
            {
                _navigations.Add(navigation);
            }

            NavigationRequested?.Invoke(navigation);
            // Always reports success, whereas the plugin's result tells whether a maps app could
            // be opened.
            return Task.FromResult(true);
        }
    }
}

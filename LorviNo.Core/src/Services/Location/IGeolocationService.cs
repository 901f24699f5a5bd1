/*
 * A location source. Start and Stop control the updates, which arrive through LocationUpdated,
 * while failures arrive through LocationUpdateError. MostRecentLocation holds the latest fix, and
 * WaitTillAnyLocationProvided awaits the first one.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.Location;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.Services.Location
{
    public interface IGeolocationService
    {
        void Start();
        void Stop();
        Geolocation MostRecentLocation { get; }

        event Action<Geolocation> LocationUpdated;
        event Action<MvxLocationError> LocationUpdateError;

        Task<bool> WaitTillAnyLocationProvided();
    }
}

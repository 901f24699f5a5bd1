/*
 * Builds a fixed sequence of two radius regions after reading a coordinates asset through the
 * MvvmCross IoC container. Because the method is an iterator, the asset is loaded and parsed only
 * when the sequence is enumerated, and again on each new enumeration.
 */
using System;
using System.Collections.Generic;

using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services.Files;

using MvvmCross;

using TaskState = LorviNo.Core.Data.Models.TaskState;

namespace LorviNo.Core.Services.Tasks
{
    public static class RegionsMock
    {
        public static IEnumerable<Region> MockRegions()
        {
            var coordinatesAssets = Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("cracow_mock_coordinates.txt");
            // Trimming the whole text first stops a trailing newline from producing an empty last
            // line, which would throw at the index 1 access below.
            var rawData = coordinatesAssets.Trim().Split('\n');
            var polygonPoints = new List<Geolocation>();
            foreach (var point in rawData)
            {
                var splitedPoints = point.Split(',');
                // Each line needs at least one comma; the per-field Trim also drops a carriage
                // return left by CRLF endings.
                var pointCoords = Geolocation.CreateFromStringData(splitedPoints[0].Trim(), splitedPoints[1].Trim(), 0);
                polygonPoints.Add(pointCoords);
            }

            yield return new RadiusRegion("Kraków", new Geolocation(50.065308, 19.944982), TaskState.Active, "https://media-cdn.tripadvisor.com/media/photo-s/03/9b/2d/d9/krakow.jpg", 1000, 10000);
            yield return new RadiusRegion("Warszawa", new Geolocation(52.235759, 21.012077), TaskState.Active, "http://www.zss1.tarnobrzeg.pl/new3/images/do_artykulow/2017_18/6-slide.png", 300, 15000);
        }
    }
}

/*
 * Wraps the device orientation sensors. It reports whether gravity, accelerometer and magnetometer
 * sensors exist, and gives the current azimuth. It raises orientation and azimuth change events,
 * and Register and Unregister bracket its use.
 */
using System;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.PlatformSpecific.Sensor
{
  public interface ISensorManagerService
  {
    float Azimuth { get; }
    CalculationMethod CalculationMethod { get; set; }
    bool HasGravitySensor { get; }
    bool HasAccelerometer { get; }
    bool HasMagnetometer { get; }
    void Register();
    void Unregister();
    event EventHandler<Orientation> OrientationChanged;
    event EventHandler<float> AzimuthChanged;
  }

  public enum CalculationMethod
  {
    Immediate,
    Smooth,
    /// <summary>
    /// Default is an alias for Immediate with value 0, so an unset CalculationMethod also means
    /// Immediate.
    /// </summary>
    Default = Immediate
  }
}

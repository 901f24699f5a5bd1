// Stand-in for Xamarin.Essentials (Platform, AppInfo, DeviceInfo, DevicePlatform): the app's and
// the device's identity, taken from the running program; Platform.Init keeps the application
// object it is given.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static object Application { get; private set; }

        public static void Init(object application)
        {
            Application = application;
        }
    }

    public static class AppInfo
    {
        private static readonly Assembly EntryAssembly = Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;

        public static string PackageName => EntryAssembly.GetName().Name;

        public static string VersionString => EntryAssembly.GetName().Version?.ToString(3) ?? "1.0.0";

        /// <summary>
        /// Raised when the app opens its settings page; the host shows it.
        /// </summary>
        public static event Action SettingsShown;

        public static void ShowSettingsUI()
        {
            SettingsShown?.Invoke();
        }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other)
        {
            return string.Equals(_name, other._name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return obj is DevicePlatform other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _name == null ? 0 : _name.GetHashCode();
        }

        public override string ToString()
        {
            return _name ?? string.Empty;
        }

        public static bool operator ==(DevicePlatform left, DevicePlatform right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DevicePlatform left, DevicePlatform right)
        {
            return !left.Equals(right);
        }
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// The host plays an Android device.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
    }
}

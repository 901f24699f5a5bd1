// Stand-in for Plugin.Permissions (CrossPermissions, PermissionsImplementation and the permission
// classes): no system prompt exists here, so a request is answered by the host's RequestPolicy
// (grants by default; a launcher or test may deny), and each answer is kept as the permission's
// status, in a file of the host's when it names one, so that it outlasts the process as a grant on
// Android does. A permission never requested has the status Unknown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; set; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation : IPermissions
    {
        private readonly Dictionary<Permission, PermissionStatus> _statuses = new Dictionary<Permission, PermissionStatus>();
        private readonly string _file;

        /// <param name="file">The file that keeps the statuses (the host's); none keeps them in memory only.</param>
        public PermissionsImplementation(string file = null)
        {
            _file = file;
            foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                var parts = line.Split('=');
                _statuses[Enum.Parse<Permission>(parts[0])] = Enum.Parse<PermissionStatus>(parts[1]);
            }
        }

        /// <summary>
        /// The host's answer to a request for a permission.
        /// </summary>
        public Func<Permission, PermissionStatus> RequestPolicy { get; set; } = permission => PermissionStatus.Granted;

        /// <summary>
        /// Raised for each permission the app asks the host for.
        /// </summary>
        public event Action<Permission, PermissionStatus> PermissionRequested;

        /// <summary>
        /// Raised when the app sends the user to its system settings page.
        /// </summary>
        public event Action AppSettingsOpened;

        /// <summary>
        /// Sets a status as the user would in the system settings.
        /// </summary>
        public void SetStatus(Permission permission, PermissionStatus status)
        {
            lock (_statuses)
            {
                _statuses[permission] = status;
                if (_file != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_file));
                    File.WriteAllLines(_file, _statuses.Select(s => s.Key + "=" + s.Value));
                }
            }
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (_statuses)
            {
                return Task.FromResult(_statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
            }
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            return CheckPermissionStatusAsync(new T().Permission);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions.Distinct())
            {
                var status = RequestPolicy(permission);
                SetStatus(permission, status);
                PermissionRequested?.Invoke(permission, status);
                results[permission] = status;
            }

            return Task.FromResult(results);
        }

        public async Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            var permission = new T().Permission;
            var results = await RequestPermissionsAsync(permission);
            return results[permission];
        }

        /// <summary>
        /// As on Android: true once the user has denied the permission.
        /// </summary>
        public async Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            return await CheckPermissionStatusAsync(permission) == PermissionStatus.Denied;
        }

        public bool OpenAppSettings()
        {
            AppSettingsOpened?.Invoke();
            return true;
        }
    }

    public class CameraPermission : BasePermission
    {
        public CameraPermission() : base(Permission.Camera)
        {
        }
    }

    public class StoragePermission : BasePermission
    {
        public StoragePermission() : base(Permission.Storage)
        {
        }
    }

    public class LocationPermission : BasePermission
    {
        public LocationPermission() : base(Permission.Location)
        {
        }
    }
}

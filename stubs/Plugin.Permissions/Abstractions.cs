// Stand-in for Plugin.Permissions (Plugin.Permissions.Abstractions: IPermissions, Permission,
// PermissionStatus): the permission contract the app calls.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Camera,
        Location,
        Microphone,
        Sms,
        Storage
    }

    /// <summary>
    /// This has fewer statuses than the plugin, which also has Disabled and Restricted, so the
    /// numbers behind these values differ from the plugin's.
    /// </summary>
    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);

        Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new();

        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);

        bool OpenAppSettings();
    }

    /// <summary>
    /// A permission named by type, e.g. CheckPermissionStatusAsync&lt;CameraPermission&gt;().
    /// </summary>
    public abstract class BasePermission
    {
        protected BasePermission(Permission permission)
        {
            Permission = permission;
        }

        public Permission Permission { get; }
    }
}

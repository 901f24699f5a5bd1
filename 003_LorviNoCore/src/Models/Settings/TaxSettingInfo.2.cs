namespace LorviNo.Core.Models.Settings
{
    using MvvmCross;
    using LorviNo.Core.Exceptions;
    using LorviNo.Core.Services.Files;
    using CoreSettingFields = LorviNo.Core.Resources.Settings.Fields;
    using ResourceSettings = LorviNo.Core.Resources.Settings;
}

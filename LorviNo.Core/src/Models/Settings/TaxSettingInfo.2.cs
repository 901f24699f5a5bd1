namespace LorviNo.Core.Models.Settings
{
    using MvvmCross;
    using LorviNo.Core.Exceptions;
    using LorviNo.Core.Services.Files;
}

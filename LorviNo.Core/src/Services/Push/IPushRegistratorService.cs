/*
 * Reports whether pushes are possible or enabled, and registers for them, returning whether
 * registration succeeded.
 */
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Push
{
    public interface IPushRegistratorService
    {
        bool PushesPossible { get; }

        Task<bool> RegisterToPushAsync();
        Task<bool> PushesEnabled();
    }
}

/*
 * Tries to turn on GPS enhancements asynchronously. It also offers hooks to set a system request
 * action and to supply that request's result.
 */
using System;
using System.Threading.Tasks;


namespace LorviNo.Core.Services.Location
{
    public interface IEnhancedGps
    {
        Task<bool> TryTurnEnhancementsOn();
        void SetSystemRequestAction(Action<object> action);
        void SetResult(bool result);
    }
}

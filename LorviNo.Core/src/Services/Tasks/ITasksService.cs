/*
 * Backend calls for an agent's tasks. It lists tasks near a position, optionally filtered, and the
 * agent's own tasks. It moves a task through reserving, cancelling a reservation, starting,
 * finishing or cancelling, and each of these sends the location id and the current Geolocation. It
 * also reads recent tasks and fuel price history, and supports photo rating with drawings and
 * undo. It loads the items for an items-list command.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.History;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Tasks
{
    public interface ITasksService
    {
        /// <summary>
        /// The token has no default, so callers must pass one.
        /// </summary>
        Task<Response<AgentResponse>> GetTasks(Geolocation geolocation, CancellationToken token);
        Task<Response<AgentResponse>> GetFilteredTasks(Geolocation geolocation, TasksFilters filters, CancellationToken token);
        /// <summary>
        /// Takes no CancellationToken, so callers cannot cancel this request.
        /// </summary>
        Task<Response<List<AgentTaskLight>>> GetMyTasks();
        /// <summary>
        /// StartTask is the only step here that also takes the agent id.
        /// </summary>
        Task<Response> StartTask(int agentId, int taskId,int locationId,Geolocation geolocation, CancellationToken cancellationToken = default);

        /// <summary>
        /// Finishing sends the current path as a list of int ids along with the location and
        /// position.
        /// </summary>
        Task<Response> MarkAsFinished(int taskId, List<int> currentPathList, int locationId, Geolocation geolocation,
            CancellationToken cancellationToken = default);

        Task<Response> CancelTask(int taskId,int locationId, Geolocation geolocation, CancellationToken cancellationToken = default);
        Task<Response> ReserveTask(int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default);
        Task<Response> CancelReservation(int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default);
        Task<Response<List<RecentTask>>> GetRecentTasksAsync(CancellationToken token = default);
        Task<Response<List<TaskFuelHistory>>> GetFuelPricesHistoryAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes the task id as a long, while the other task calls use int.
        /// </summary>
        Task<Response<List<RatePhoto>>> GetPhotosToRateAsync(long taskId, CancellationToken cancellationToken = default);
        Task<Response> RatePhoto(RatePhotoRequest request, CancellationToken cancellationToken = default);
        /// <summary>
        /// Uploads the drawing as a Refit StreamPart for the photo with the given id.
        /// </summary>
        Task<Response> AddDrawing(long photoId, StreamPart stream, CancellationToken cancellationToken = default);
        Task<Response> UndoRatePhoto(long photoId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Passes property as a string alongside the command and location ids.
        /// </summary>
        Task<Response<List<ItemsListItem>>> GetItemsForItemsList(int commandId, int locationId, string property,
            CancellationToken cancellationToken = default);
    }
}

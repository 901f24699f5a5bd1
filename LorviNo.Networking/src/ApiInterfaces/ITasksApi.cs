/*
 * Declares the Refit contract for the task workflow with full literal routes under /api/tasks,
 * marked with the project's AuthApiDefinition attribute. Refit fills each {name} placeholder from
 * the parameter with the same name and adds any GET parameter the route does not name to the query
 * string. Every CancellationToken defaults to default, so callers may omit it, and the request
 * then cannot be cancelled through a token. On the wire, wifi goes out under the query key
 * wifiSsid. The three upload methods share one fixed multipart boundary and send their stream as a
 * part named file.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Refit.Insane.PowerPack.Caching;
using Refit.Insane.PowerPack.Retry;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Base;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Networking.Models.Responses.Tasks.History;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface ITasksApi
    {
        /// <summary>
        /// RefitRetry(0) and RefitCache(0) appear on this method and on GetAvailableTasks and
        /// GetTaskDetails. GetAgentWorkerTasks and GetMyTasks carry only RefitCache(0), and the
        /// other methods carry neither.
        /// </summary>
        [Get("/api/tasks/{id}")]
        [RefitRetry(0)]
        [RefitCache(0)]
        Task<TaskModelLightResponse> GetTask(int id, CancellationToken cancellationToken = default);

        [Get("/api/taskCommandFormTemplate/{id}")]
        Task<TaskCommandResponse> GetTaskCommandFormTemplate(int id, CancellationToken cancellationToken = default);

        [Get("/api/tasks/availableTasksForAgent?latitude={latitude}&longitude={longitude}&precision={precision}&wifiSsid={wifi}")]
        [RefitRetry(0)]
        [RefitCache(0)]
        Task<TasksResponse> GetAvailableTasks(double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken = default);

        /// <summary>
        /// pageNumber and pageSize are not in the route, so Refit adds them as query values: 2 and
        /// 50 give /api/tasks/notReady?pageNumber=2&amp;pageSize=50.
        /// </summary>
        [Get("/api/tasks/notReady")]
        [RefitCache(0)]
        Task<PageResponse<AgentWorkerTaskResponse>> GetAgentWorkerTasks(int pageNumber, int pageSize, CancellationToken cancellationToken = default);

        /// <summary>
        /// Paging is fixed in the route, so this call takes no paging parameters and asks only for
        /// page 0, with up to 1000 tasks.
        /// </summary>
        [Get("/api/tasks/agentsTasks?pageNumber=0&pageSize=1000")]
        [RefitCache(0)]
        Task<TasksResponse> GetMyTasks(CancellationToken cancellationToken = default);

        [Get("/api/tasks/{taskId}/commandPhotos/{commandId}/{photoId}")]
        Task<PhotoApi> GetPhotoUrl(int taskId, int commandId, int photoId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Example: taskId 12 and locationId 3 give
        /// /api/tasks/getTaskDetails/12?locationId=3&amp;latitude=..., with the position and
        /// wifiSsid following.
        /// </summary>
        [Get("/api/tasks/getTaskDetails/{taskId}?locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifiSsid={wifi}")]
        [RefitRetry(0)]
        [RefitCache(0)]
        Task<List<TaskCommandResponse>> GetTaskDetails(int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken = default);

        [Post("/api/tasks/{taskId}/commandsAnswers")]
        Task<Response> PostAnswer(int taskId, TaskCommandResult result, CancellationToken cancellationToken = default);

        [Post("/api/tasks/startTask?agentId={agentId}&taskId={taskId}&locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifiSsid={wifi}")]
        Task<Response> StartTask(int agentId, int taskId, int locationId, double latitude, double longitude, double precision,string wifi, CancellationToken cancellationToken = default);

        /// <summary>
        /// [Body] sends currentPath, a list of ints, as the request body. taskId goes into the path
        /// and the position into the query string.
        /// </summary>
        [Post("/api/tasks/{taskId}/markAsFinished?locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifiSsid={wifi}")]
        Task<Response> MarkAsFinished([Body] List<int> currentPath, int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken = default);

        [Post("/api/tasks/{taskId}/cancelTask?locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifiSsid={wifi}")]
        Task<Response> CancelTask(int taskId, int locationId, double latitude, double longitude, double precision,string wifi, CancellationToken cancellationToken = default);

        /// <summary>
        /// Like CancelReservation, this call sends no precision value.
        /// </summary>
        [Post("/api/tasks/reserveTask?taskId={taskId}&locationId={locationId}&latitude={latitude}&longitude={longitude}&wifiSsid={wifi}")]
        Task<Response> ReserveTask(int taskId, int locationId, double latitude, double longitude, string wifi, CancellationToken cancellationToken = default);

        [Post("/api/tasks/{taskId}/cancelReservation?locationId={locationId}&latitude={latitude}&longitude={longitude}&wifiSsid={wifi}")]
        Task<Response> CancelReservation(int taskId, int locationId, double latitude, double longitude, string wifi, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit writes this fixed string as the multipart boundary. Query keys are written exactly
        /// as shown, capitalized apart from wifiSsid. [AliasAs("file")] names the form part file
        /// instead of stream.
        /// </summary>
        [Multipart("----MyGreatBoundary")]
        [Post("/api/tasks/{taskId}/addFile?LocationId={locationId}&CommandId={commandId}&CommandType={commandType}&Latitude={latitude}&Longitude={longitude}&wifiSsid={wifi}")]
        Task<MediaResponse> AddFile(int taskId, int locationId, int commandId, int commandType, double latitude, double longitude, string wifi, [AliasAs("file")] StreamPart  stream, CancellationToken cancellationToken = default);

        [Get("/api/tasks/taskHistory")]
        Task<List<RecentTaskResponse>> GetRecentTasks(CancellationToken token = default);

        /// <summary>
        /// Shares the AddFile pattern and adds an orientation string to the query string.
        /// </summary>
        [Multipart("----MyGreatBoundary")]
        [Post("/api/tasks/{taskId}/verifyRtr?LocationId={locationId}&CommandId={commandId}&Latitude={latitude}&Longitude={longitude}&orientation={orientation}&wifiSsid={wifi}")]
        Task<Response> VerifyRtr(int taskId, int locationId, int commandId, double latitude, double longitude, string wifi, string orientation, [AliasAs("file")] StreamPart stream, CancellationToken cancellationToken = default);

        /// <summary>
        /// A GET with the filename as the only query value.
        /// </summary>
        [Get("/api/tasks/verifyCtaRecognition?filename={filename}")]
        Task<CtaVerificationResponse> VerifyCtaRecognition(string filename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both ids are route segments. The string return type makes Refit return the raw body
        /// without JSON parsing.
        /// </summary>
        [Get("/api/tasks/promoCode/{agentTaskId}/{commandId}")]
        Task<string> GetPromoCode(int agentTaskId, int commandId, CancellationToken cancellationToken = default);

        [Get("/api/tasks/agentFuelHistory")]
        Task<List<TaskFuelHistoryResponse>> GetFuelPricesHistory(CancellationToken cancellationToken = default);

        /// <summary>
        /// property goes out under the key propertyName, and Refit escapes its value.
        /// </summary>
        [Get("/api/tasks/commandImportItems/{commandId}?locationId={locationId}&propertyName={property}")]
        Task<List<ItemListItemResponse>> GetItemsForItemsList(int commandId, int locationId, string property,  CancellationToken cancellationToken = default);

        /// <summary>
        /// taskId is a long query value, unlike the int task ids elsewhere in this interface.
        /// </summary>
        [Get("/api/tasks/getPhotosToRate?taskId={taskId}")]
        Task<List<RatePhotoResponse>> GetPhotosToRate(long taskId, CancellationToken cancellationToken = default);
        
        [Post("/api/tasks/ratePhoto")]
        Task<Response> RatePhoto(RatePhotoRequest request, CancellationToken cancellationToken = default);
        
        [Multipart("----MyGreatBoundary")]
        [Post("/api/tasks/ratePhoto/{photoId}/drawing")]
        Task<MediaResponse> AddDrawing(long photoId, [AliasAs("file")] StreamPart stream, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sent as a PUT with photoId only in the query string and no body.
        /// </summary>
        [Put("/api/tasks/revertingRatingPhoto?photoId={photoId}")]
        Task<Response> UndoRatePhoto(long photoId, CancellationToken cancellationToken = default);
    }
}

/*
 * Declares the Refit contract for the task workflow: listing available, own, recent and worker
 * tasks, loading commands and form templates, reserving, starting, answering, finishing and
 * cancelling tasks, uploading files, verification, promo codes, fuel history and photo rating.
 * Each route appends a literal suffix to an ApiConstants value, and Refit fills every {name} from
 * the parameter with the same name. Most workflow calls also pass latitude, longitude, often
 * precision, and a wifi string. Every CancellationToken here has no default, so callers always
 * pass one.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Requests.Tasks;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Base;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Networking.Models.Responses.Tasks.History;

namespace LorviNo.Networking.ApiInterfaces
{
    public interface ITasksApi
    {
        [Get(ApiConstants.Tasks.Task + "/{id}")]
        Task<TaskModelLightResponse> GetTask(int id, CancellationToken cancellationToken);

        /// <summary>
        /// The suffix is only {id}, so the id is glued straight onto the constant with no slash
        /// added; any separator has to come from the constant itself.
        /// </summary>
        [Get(ApiConstants.Tasks.TaskCommandResult + "{id}")]
        Task<TaskCommandResponse> GetTaskCommandFormTemplate(int id, CancellationToken cancellationToken);
        
        /// <summary>
        /// The suffix opens with a bare {latitude} value followed by pairs joined with '&amp;'. The
        /// '?' and the latitude key therefore have to end the constant. For example, latitude 52.1
        /// and longitude 21.0 put 52.1&amp;longitude=21 after the constant.
        /// </summary>
        [Get(ApiConstants.Tasks.AvailableTasks + "{latitude}&longitude={longitude}&precision={precision}&wifi={wifi}")]
        Task<TasksResponse> GetAvailableTasks(double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken);
        
        /// <summary>
        /// Paging is explicit: 0 and 20 append ?pageNumber=0&amp;pageSize=20 to the constant.
        /// </summary>
        [Get(ApiConstants.Tasks.AgentWorkerTasks + "?pageNumber={pageNumber}&pageSize={pageSize}")]
        Task<PageResponse<AgentWorkerTaskResponse>> GetAgentWorkerTasks(int pageNumber, int pageSize, CancellationToken cancellationToken);
        
        [Get(ApiConstants.Tasks.Task + "/mine")]
        Task<TasksResponse> GetMyTasks(CancellationToken cancellationToken);
        
        /// <summary>
        /// The three ids become nested route segments, so task 5, command 7 and photo 9 give
        /// /5/command/7/photo/9 after the constant.
        /// </summary>
        [Get(ApiConstants.Tasks.Task + "/{taskId}/command/{commandId}/photo/{photoId}")]
        Task<PhotoApi> GetPhotoUrl(int taskId, int commandId, int photoId, CancellationToken cancellationToken);

        /// <summary>
        /// Follows the same pattern as GetAvailableTasks: taskId is appended as a bare value and
        /// the remaining values follow as pairs joined with '&amp;'.
        /// </summary>
        [Get(ApiConstants.Tasks.TaskDetails + "{taskId}&locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifi={wifi}")]
        Task<List<TaskCommandResponse>> GetTaskDetails(int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken);
        
        [Post(ApiConstants.Tasks.TaskAnswers + "{taskId}")]
        Task<Response> PostAnswer(int taskId, TaskCommandResult result, CancellationToken cancellationToken);
        
        [Post(ApiConstants.Tasks.StartTask + "?agentId={agentId}&taskId={taskId}&locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifi={wifi}")]
        Task<Response> StartTask(int agentId, int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken);
        
        /// <summary>
        /// The suffix starts with '&amp;', so the constant must already contain the '?' that opens
        /// the query string.
        /// </summary>
        [Post(ApiConstants.Tasks.MarkAsFinished + "&locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifi={wifi}")]
        Task<Response> MarkAsFinished(List<int> currentPath, int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken);
        
        [Post(ApiConstants.Tasks.CancelTask + "{taskId}?locationId={locationId}&latitude={latitude}&longitude={longitude}&precision={precision}&wifi={wifi}")]
        Task<Response> CancelTask(int taskId, int locationId, double latitude, double longitude, double precision, string wifi, CancellationToken cancellationToken);
        
        /// <summary>
        /// These two reservation calls carry no precision value, unlike start, finish and cancel.
        /// </summary>
        [Post(ApiConstants.Tasks.Reserve + "{taskId}?locationId={locationId}&latitude={latitude}&longitude={longitude}&wifi={wifi}")]
        Task<Response> ReserveTask(int taskId, int locationId, double latitude, double longitude, string wifi, CancellationToken cancellationToken);
        
        [Post(ApiConstants.Tasks.CancelReservation + "{taskId}/reservation?locationId={locationId}&latitude={latitude}&longitude={longitude}&wifi={wifi}")]
        Task<Response> CancelReservation(int taskId, int locationId, double latitude, double longitude, string wifi, CancellationToken cancellationToken);
        
        /// <summary>
        /// With no alias, Refit names the form part after the parameter. The ids, command type and
        /// position travel in the query string rather than in the form.
        /// </summary>
        [Multipart()] // expects a StreamPart named "stream"
        [Post(ApiConstants.Tasks.File + "?taskId={taskId}&locationId={locationId}&commandId={commandId}&commandType={commandType}&latitude={latitude}&longitude={longitude}&wifi={wifi}")]
        Task<MediaResponse> AddFile(int taskId, int locationId, int commandId, int commandType, double latitude, double longitude, string wifi, StreamPart stream, CancellationToken cancellationToken);

        [Get(ApiConstants.Tasks.Task + "/recent")]
        Task<List<RecentTaskResponse>> GetRecentTasks(CancellationToken token);

        [Multipart()] // expects a StreamPart named "stream"
        [Post(ApiConstants.Tasks.VerifyRtr+ "?taskId={taskId}&locationId={locationId}&commandId={commandId}&latitude={latitude}&longitude={longitude}&wifi={wifi}&orientation={orientation}")]
        Task<Response> VerifyRtr(int taskId, int locationId, int commandId, double latitude, double longitude, string wifi, string orientation, StreamPart stream, CancellationToken cancellationToken);
        
        /// <summary>
        /// Sent as a POST with only the filename in the query string.
        /// </summary>
        [Post(ApiConstants.Tasks.Verify + "?filename={filename}")]
        Task<CtaVerificationResponse> VerifyCtaRecognition(string filename, CancellationToken cancellationToken);
        
        /// <summary>
        /// Because the return type is string, Refit returns the raw response body without JSON
        /// parsing.
        /// </summary>
        [Post(ApiConstants.Tasks.PromoCode + "?agentTaskId={agentTaskId}&commandId={commandId}")]
        Task<string> GetPromoCode(int agentTaskId, int commandId, CancellationToken cancellationToken);
        
        [Get(ApiConstants.Tasks.Task + "/fuel-price/history")]
        Task<List<TaskFuelHistoryResponse>> GetFuelPricesHistory(CancellationToken cancellationToken);
        
        /// <summary>
        /// property is free text placed in the query string; Refit escapes it, so spaces or '&amp;'
        /// in it stay part of the value.
        /// </summary>
        [Get(ApiConstants.Tasks.ItemsList + "{commandId}?locationId={locationId}&property={property}")]
        Task<List<ItemListItemResponse>> GetItemsForItemsList(int commandId, int locationId, string property, CancellationToken cancellationToken);
        
        /// <summary>
        /// taskId is a long here, while the earlier task calls use int.
        /// </summary>
        [Get(ApiConstants.Tasks.Rate + "/task/{taskId}")]
        Task<List<RatePhotoResponse>> GetPhotosToRate(long taskId, CancellationToken cancellationToken);
        
        [Post(ApiConstants.Tasks.Rate + "/photo")]
        Task<Response> RatePhoto(RatePhotoRequest request, CancellationToken cancellationToken);
        
        /// <summary>
        /// Posts one drawing image for a photo, which is identified by its long id under the rate
        /// route.
        /// </summary>
        [Multipart()] // expects a StreamPart named "stream"
        [Post(ApiConstants.Tasks.Rate + "/photo/{photoId}/drawing")]
        Task<MediaResponse> AddDrawing(long photoId, StreamPart stream, CancellationToken cancellationToken);

        /// <summary>
        /// Keyed by photoId alone, with no body.
        /// </summary>
        [Post(ApiConstants.Tasks.Rate + "/photo/{photoId}/undo")]
        Task<Response> UndoRatePhoto(long photoId, CancellationToken cancellationToken);
    }
}

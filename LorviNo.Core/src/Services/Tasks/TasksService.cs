/*
 * Turns each tasks-API call made through the REST service into a Response, which callers check
 * with IsSuccess instead of catching exceptions. Plain calls go through Execute. List calls go
 * through ExecuteList, which maps each item with AutoMapper, while GetTasks and GetMyTasks convert
 * their tasks with ToPresentationModel. On failure the list and task paths still return an empty
 * value (an empty list, or an AgentResponse flagged WithError) alongside the message, and Failure
 * chooses that message for every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Refit;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.History;
using LorviNo.Core.Services.Wifi;
using LorviNo.Core.Utils;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.History;

namespace LorviNo.Core.Services.Tasks
{
    /// <summary>
    /// Wraps the tasks API. Calls bound to a place send the device position (or 0, 0 while none is
    /// known) and the Wi-Fi networks in range. A server error comes back as a Response carrying the
    /// localized text of its status code, or the error's own message; a cancellation is thrown to
    /// the caller.
    /// </summary>
    public class TasksService : ITasksService
    {
        /// <summary>
        /// Built once and shared by all instances, since the set of maps is fixed.
        /// TaskFuelHistory's Fuels is filled from FuelItems because the names differ; every other
        /// pair maps by matching member names.
        /// </summary>
        private static readonly MapperConfiguration MapperConfiguration = new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<RecentTaskResponse, RecentTask>();
            cfg.CreateMap<RatePhotoResponse, RatePhoto>();
            cfg.CreateMap<ItemListItemResponse, ItemsListItem>();
            cfg.CreateMap<FuelLocationResponse, FuelLocation>();
            cfg.CreateMap<TaskFuelHistoryFuelItemResponse, TaskFuelHistoryFuelItem>();
            cfg.CreateMap<TaskFuelHistoryResponse, TaskFuelHistory>()
                .ForMember(h => h.Fuels, o => o.MapFrom(r => r.FuelItems));
        });

        private readonly IRestService _restService;
        private readonly IWifiService _wifiService;
        /// <summary>
        /// Each instance wraps the shared configuration in its own Mapper, which only ExecuteList
        /// uses.
        /// </summary>
        private readonly IMapper _mapper = new Mapper(MapperConfiguration);

        public TasksService(IRestService restService, IWifiService wifiService)
        {
            _restService = restService;
            _wifiService = wifiService;
        }

        public async Task<Response<AgentResponse>> GetTasks(Geolocation geolocation, CancellationToken token)
        {
            // With no fix, tasks are still requested, using the null location instead of failing.
            var position = geolocation ?? Geolocation.NullLocation;
            try
            {
                var response = await _restService.Execute<ITasksApi, TasksResponse>(api =>
                    api.GetAvailableTasks(position.Latitude, position.Longitude, position.PrecisionInMeters, _wifiService.AvailableWifiNetworks, token));
                if (!response.IsSuccess)
                {
                    // The error case still carries an empty task list with WithError set, so
                    // screens can bind to Tasks without a null check and can tell an error apart
                    // from an empty list.
                    return new Response<AgentResponse>(new AgentResponse { WithError = true, Tasks = new List<AgentTaskLight>() })
                        .AddErrorMessage(response.FormattedErrorMessages);
                }

                // A null task list from the server becomes an empty one.
                return new Response<AgentResponse>(new AgentResponse
                {
                    HasNewChatMessage = response.Results.HasNewChatMessage,
                    UserHasVacation = response.Results.UserHasVacation,
                    NotificationChannel = response.Results.NotificationChannel,
                    NotificationChannelVisibility = response.Results.NotificationChannelVisibility,
                    EndQuarantineDate = response.Results.EndQuarantineDate,
                    Tasks = (response.Results.Tasks ?? new List<TaskModelLightResponse>()).Select(t => t.ToPresentationModel()).ToList()
                });
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                // The when filter lets OperationCanceledException, and TaskCanceledException which
                // derives from it, reach the caller. Every other exception gives the same
                // WithError result as a server error.
                return Failure(new AgentResponse { WithError = true, Tasks = new List<AgentTaskLight>() }, e);
            }
        }

        /// <summary>
        /// The newest order is the server's; the others sort by the time allowed or the title.
        /// </summary>
        public async Task<Response<AgentResponse>> GetFilteredTasks(Geolocation geolocation, TasksFilters filters, CancellationToken token)
        {
            var response = await GetTasks(geolocation, token);
            // A failed response, or no filters at all, keeps the server's order; sorting replaces
            // Tasks on the same Response object.
            if (!response.IsSuccess || filters == null)
            {
                return response;
            }

            var tasks = response.Results.Tasks;
            // Any other order value falls through and keeps the server's order.
            switch (filters.Order)
            {
                case TaskOrder.ShortestTime:
                    // OrderBy is stable, so tasks with the same TimeLimit keep their server order.
                    response.Results.Tasks = tasks.OrderBy(t => t.TimeLimit).ToList();
                    break;
                case TaskOrder.LongestTime:
                    response.Results.Tasks = tasks.OrderByDescending(t => t.TimeLimit).ToList();
                    break;
                case TaskOrder.Alphabetical:
                    // Compared case-insensitively under the current culture, so "apple" sorts
                    // before "Banana".
                    response.Results.Tasks = tasks.OrderBy(t => t.Title, StringComparer.CurrentCultureIgnoreCase).ToList();
                    break;
            }

            return response;
        }

        public async Task<Response<List<AgentTaskLight>>> GetMyTasks()
        {
            try
            {
                // No position, Wi-Fi list or caller token is sent here; the token is passed as
                // default.
                var response = await _restService.Execute<ITasksApi, TasksResponse>(api => api.GetMyTasks(default));
                if (!response.IsSuccess)
                {
                    return new Response<List<AgentTaskLight>>(new List<AgentTaskLight>()).AddErrorMessage(response.FormattedErrorMessages);
                }

                return new Response<List<AgentTaskLight>>((response.Results.Tasks ?? new List<TaskModelLightResponse>())
                    .Select(t => t.ToPresentationModel()).ToList());
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return Failure(new List<AgentTaskLight>(), e);
            }
        }

        /// <summary>
        /// A null geolocation is replaced with the null location, as in GetTasks.
        /// </summary>
        public Task<Response> StartTask(int agentId, int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default)
        {
            var position = geolocation ?? Geolocation.NullLocation;
            return Execute(api => api.StartTask(agentId, taskId, locationId, position.Latitude, position.Longitude, position.PrecisionInMeters,
                _wifiService.AvailableWifiNetworks, cancellationToken));
        }

        public Task<Response> MarkAsFinished(int taskId, List<int> currentPathList, int locationId, Geolocation geolocation,
            CancellationToken cancellationToken = default)
        {
            var position = geolocation ?? Geolocation.NullLocation;
            return Execute(api => api.MarkAsFinished(currentPathList, taskId, locationId, position.Latitude, position.Longitude,
                position.PrecisionInMeters, _wifiService.AvailableWifiNetworks, cancellationToken));
        }

        public Task<Response> CancelTask(int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default)
        {
            var position = geolocation ?? Geolocation.NullLocation;
            return Execute(api => api.CancelTask(taskId, locationId, position.Latitude, position.Longitude, position.PrecisionInMeters,
                _wifiService.AvailableWifiNetworks, cancellationToken));
        }

        public Task<Response> ReserveTask(int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default)
        {
            var position = geolocation ?? Geolocation.NullLocation;
            // Reservation calls send latitude and longitude but no precision.
            return Execute(api => api.ReserveTask(taskId, locationId, position.Latitude, position.Longitude, _wifiService.AvailableWifiNetworks,
                cancellationToken));
        }

        public Task<Response> CancelReservation(int taskId, int locationId, Geolocation geolocation, CancellationToken cancellationToken = default)
        {
            var position = geolocation ?? Geolocation.NullLocation;
            return Execute(api => api.CancelReservation(taskId, locationId, position.Latitude, position.Longitude,
                _wifiService.AvailableWifiNetworks, cancellationToken));
        }

        public Task<Response<List<RecentTask>>> GetRecentTasksAsync(CancellationToken token = default)
        {
            return ExecuteList<RecentTaskResponse, RecentTask>(api => api.GetRecentTasks(token));
        }

        public Task<Response<List<TaskFuelHistory>>> GetFuelPricesHistoryAsync(CancellationToken cancellationToken = default)
        {
            return ExecuteList<TaskFuelHistoryResponse, TaskFuelHistory>(api => api.GetFuelPricesHistory(cancellationToken));
        }

        public Task<Response<List<RatePhoto>>> GetPhotosToRateAsync(long taskId, CancellationToken cancellationToken = default)
        {
            return ExecuteList<RatePhotoResponse, RatePhoto>(api => api.GetPhotosToRate(taskId, cancellationToken));
        }

        public Task<Response> RatePhoto(RatePhotoRequest request, CancellationToken cancellationToken = default)
        {
            return Execute(api => api.RatePhoto(request, cancellationToken));
        }

        public async Task<Response> AddDrawing(long photoId, StreamPart stream, CancellationToken cancellationToken = default)
        {
            try
            {
                // The MediaResponse result reaches the caller typed as a plain Response.
                return await _restService.Execute<ITasksApi, MediaResponse>(api => api.AddDrawing(photoId, stream, cancellationToken));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                // Failure<object> with null results builds the plain Response that this method
                // returns.
                return Failure<object>(null, e);
            }
        }

        public Task<Response> UndoRatePhoto(long photoId, CancellationToken cancellationToken = default)
        {
            return Execute(api => api.UndoRatePhoto(photoId, cancellationToken));
        }

        public Task<Response<List<ItemsListItem>>> GetItemsForItemsList(int commandId, int locationId, string property,
            CancellationToken cancellationToken = default)
        {
            return ExecuteList<ItemListItemResponse, ItemsListItem>(api => api.GetItemsForItemsList(commandId, locationId, property, cancellationToken));
        }

        /// <summary>
        /// Used by the calls whose body isn't needed: the REST service's Response is returned as
        /// is, and exceptions other than cancellation become a failed Response.
        /// </summary>
        private async Task<Response> Execute(System.Linq.Expressions.Expression<Func<ITasksApi, Task>> call)
        {
            try
            {
                return await _restService.Execute(call);
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return Failure<object>(null, e);
            }
        }

        /// <summary>
        /// Used by the list endpoints. A failed status gives an empty list with the formatted
        /// messages, and success maps each item to its model.
        /// </summary>
        private async Task<Response<List<TModel>>> ExecuteList<TResponse, TModel>(
            System.Linq.Expressions.Expression<Func<ITasksApi, Task<List<TResponse>>>> call)
        {
            try
            {
                var response = await _restService.Execute(call);
                if (!response.IsSuccess)
                {
                    return new Response<List<TModel>>(new List<TModel>()).AddErrorMessage(response.FormattedErrorMessages);
                }

                // A null body maps to an empty list. The element pair needs a map in
                // MapperConfiguration; AutoMapper throws for a missing map, and the catch below
                // turns that into a failed Response.
                return new Response<List<TModel>>(_mapper.Map<List<TModel>>(response.Results ?? new List<TResponse>()));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return Failure(new List<TModel>(), e);
            }
        }

        /// <summary>
        /// A known status code of the tasks API gets its localized text.
        /// </summary>
        internal static Response<T> Failure<T>(T results, Exception exception, bool isCommand = false)
        {
            // Only an ApiException carries a status code. When the translator has text for that
            // code (isCommand is passed through to it), the text is used and the response body is
            // kept alongside it. For example, a status the translator knows returns its localized
            // text.
            if (exception is ApiException apiException
                && ErrorCodeToErrorMessageTranslator.TryGet((int)apiException.StatusCode, out var message, isCommand))
            {
                return new Response<T>(results).AddErrorMessage(message, exception, apiException.Content);
            }

            // Any other exception, or a status with no text, keeps the exception's own message.
            // The results passed in are returned unchanged, so callers get the empty value they
            // would get from a failed status.
            return new Response<T>(results).AddErrorMessage(exception.Message, exception);
        }
    }
}

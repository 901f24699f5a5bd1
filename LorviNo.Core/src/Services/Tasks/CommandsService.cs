/*
 * Loads a task's steps from the server for one location and builds the app's command objects from
 * them, then sends the user's results back. Those results are step answers, uploaded media files,
 * RTR recognition images, CTA checks and promo code requests. Both media uploads go through the
 * private UploadFile helper, which reads the local file through the file store and sends the
 * latest known position and visible Wi-Fi networks with it. A static counter keyed by task id is
 * shared by all instances: AnswerCommand raises it and ClearCounter drops it. Failed requests
 * become error responses or null, while the caller's cancellation still surfaces as an exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugin.File;
using Refit;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services.Wifi;
using LorviNo.Core.Resources;
using LorviNo.Core.Utils;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using File = LorviNo.Core.Models.Tasks.Command.File;

namespace LorviNo.Core.Services.Tasks
{
    /// <summary>
    /// Steps of a task on the server: loading them as commands, sending answers and media files,
    /// and the RTR and promo code calls. Errors come back as in TasksService; a cancellation is
    /// thrown to the caller.
    /// </summary>
    public class CommandsService : ICommandsService
    {
        /// <summary>
        /// Answers sent per task since its counter was last cleared.
        /// </summary>
        private static readonly ConcurrentDictionary<int, int> AnswersSent = new ConcurrentDictionary<int, int>();

        private readonly IRestService _restService;
        private readonly ICommandsUtil _commandsUtil;
        /// <summary>
        /// Opens local file paths as streams for the multipart uploads in UploadFile and VerifyRtr.
        /// </summary>
        private readonly IMvxFileStoreAsync _fileStore;
        /// <summary>
        /// Supplies the list of visible Wi-Fi networks that is sent with the step fetch and with
        /// every upload.
        /// </summary>
        private readonly IWifiService _wifiService;

        public CommandsService(IRestService restService, ICommandsUtil commandsUtil, IMvxFileStoreAsync fileStore, IWifiService wifiService)
        {
            _restService = restService;
            _commandsUtil = commandsUtil;
            _fileStore = fileStore;
            _wifiService = wifiService;
        }

        /// <summary>
        /// Each step is built as the command registered for its type, bound to the given location;
        /// the first step of the path is flagged IsFirst.
        /// </summary>
        public async Task<Response<List<TaskCommand>>> GetAgentTaskCommands(int taskId, int locationId, Geolocation geolocation,
            CancellationToken token)
        {
            // A missing geolocation becomes Geolocation.NullLocation, so the request can read its
            // coordinates and precision without a null check.
            var position = geolocation ?? Geolocation.NullLocation;
            try
            {
                var response = await _restService.Execute<ITasksApi, List<TaskCommandResponse>>(api => api.GetTaskDetails(taskId, locationId,
                    position.Latitude, position.Longitude, position.PrecisionInMeters, _wifiService.AvailableWifiNetworks, token));
                // A rejected request still returns an empty list, carrying the server's formatted
                // messages, so callers get a list either way.
                if (!response.IsSuccess)
                {
                    return new Response<List<TaskCommand>>(new List<TaskCommand>()).AddErrorMessage(response.FormattedErrorMessages);
                }

                var commands = new List<TaskCommand>();
                // Null Results are treated as a task with no steps.
                foreach (var commandResponse in response.Results ?? new List<TaskCommandResponse>())
                {
                    // The location is set on the response before CreateCommand reads it, and again
                    // on the built command, so the command holds the requested location whatever
                    // CreateCommand copies.
                    commandResponse.LocationId = locationId;
                    var command = _commandsUtil.CreateCommand(commandResponse);
                    command.LocationId = locationId;
                    commands.Add(command);
                }

                // The server's Start step heads the linked steps (as TrainingsService reads them)
                // but is not shown, so the path begins at the step it leads to.
                var start = commands.FirstOrDefault(c => c is TaskCommandStart);
                // For example, if the Start step has NextCommandId 12, the step with CommandId 12
                // is flagged. With no Start step, or no step matching its link, the first step in
                // server order is flagged, and that step may be the Start step itself.
                var first = commands.FirstOrDefault(c => start != null && c.CommandId == start.NextCommandId) ?? commands.FirstOrDefault();
                if (first != null) first.IsFirst = true;

                return new Response<List<TaskCommand>>(commands);
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return TasksService.Failure(new List<TaskCommand>(), e, true);
            }
        }

        /// <summary>
        /// Files not uploaded yet are sent one by one; each sent file takes the address the server
        /// gives. A timed-out upload stops the rest and is reported by IsTimeoutError; any other
        /// failure gives null.
        /// </summary>
        public async Task<List<MediaResponse>> UploadTaskFileCommandData<TCommand>(TCommand taskFileCommand,
            CancellationToken token = default(CancellationToken)) where TCommand : TaskCommand, ITaskFileCommand
        {
            var mediaResponses = new List<MediaResponse>();
            try
            {
                // ToList fixes the set of pending files before any upload, because UploadFile sets
                // IsUploaded on each file as it succeeds.
                foreach (var file in taskFileCommand.Files.Where(f => !f.IsUploaded).ToList())
                {
                    var media = await UploadFile(taskFileCommand, (int)taskFileCommand.GetCommandType(), file, token);
                    // One unreadable file discards the responses gathered so far. Files sent
                    // earlier keep IsUploaded set, so a repeat call sends only the rest.
                    if (media == null)
                    {
                        return null;
                    }

                    mediaResponses.Add(media);
                    // The timeout entry is added before the loop stops, so it is the last item.
                    // With three pending files and a timeout on the second, the list holds two
                    // responses and the third file is not tried.
                    if (media.IsTimeoutError)
                    {
                        break;
                    }
                }

                return mediaResponses;
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return null;
            }
        }

        /// <summary>
        /// Null when the step has no photo or the upload fails.
        /// </summary>
        public async Task<MediaResponse> UploadTaskCommandRtrImageData(TaskCommandRtr taskCommandRtr,
            CancellationToken token = default(CancellationToken))
        {
            var imageFile = taskCommandRtr.Result?.ImageFile;
            if (imageFile == null)
            {
                return null;
            }

            try
            {
                var media = await UploadFile(taskCommandRtr, (int)CommandType.RTR, imageFile, token);
                // Here a timeout is reported as null, the same as any other failure, unlike the
                // multi-file upload.
                return media == null || media.IsTimeoutError ? null : media;
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the step's answers with the device position.
        /// </summary>
        public Task<Response> AnswerCommand(TaskCommand command, CancellationToken token = default(CancellationToken))
        {
            // The position is the location service's latest fix; a missing service or fix gives
            // NullLocation.
            var position = ServicesLocation.LocationService?.MostRecentLocation ?? Geolocation.NullLocation;
            // The count rises before the post, so it counts attempts whether or not the server
            // accepts them. The first answer for task 7 stores 1, the next stores 2.
            AnswersSent.AddOrUpdate(command.TaskId, 1, (taskId, count) => count + 1);
            // The same position goes into the result and is passed as the geolocation, so
            // PostAnswer writes the same coordinates again.
            return PostAnswer(command.TaskId, command.ToTaskCommandResult(position), position, token);
        }

        /// <summary>
        /// A given geolocation replaces the position in the result.
        /// </summary>
        public async Task<Response> PostAnswer(int taskId, TaskCommandResult result, Geolocation geolocation,
            CancellationToken cancellationToken = default)
        {
            // With a null geolocation, the coordinates already in the result are sent unchanged.
            if (geolocation != null)
            {
                result.Latitude = geolocation.Latitude;
                result.Longitude = geolocation.Longitude;
            }

            try
            {
                return await _restService.Execute<ITasksApi>(api => api.PostAnswer(taskId, result, cancellationToken));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return TasksService.Failure<object>(null, e, true);
            }
        }

        /// <summary>
        /// Sends each image of the model for recognition; the first failure is returned.
        /// </summary>
        public async Task<Response> VerifyRtr(VerifyRtrModel verifyRtrModel, CancellationToken token = default)
        {
            try
            {
                foreach (var image in verifyRtrModel.Images ?? new List<File>())
                {
                    // This is set inside the read callback, so it stays null if the file could not
                    // be read and the callback never ran.
                    Response response = null;
                    await _fileStore.TryReadBinaryFileAsync(image.FileLocalPath, async stream =>
                    {
                        var streamPart = new StreamPart(stream, image.FileName, "image/jpeg");
                        response = await _restService.Execute<ITasksApi>(api => api.VerifyRtr(verifyRtrModel.TaskId,
                            verifyRtrModel.LocationId, verifyRtrModel.CommandId, verifyRtrModel.Latitude, verifyRtrModel.Longitude,
                            _wifiService.AvailableWifiNetworks, verifyRtrModel.Orientation, streamPart, token));
                        return true;
                    });

                    // A null response means the image was never sent, so it is reported as a
                    // failed media upload.
                    if (response == null)
                    {
                        return new Response().AddErrorMessage(UserInterface.Response_FailedUploadingMedia);
                    }

                    // Checking stops at the first rejected image, and the images after it are not
                    // sent.
                    if (!response.IsSuccess)
                    {
                        return response;
                    }
                }

                // A null or empty image list returns success without making any request.
                return new Response();
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return TasksService.Failure<object>(null, e, true);
            }
        }

        public async Task<Response<CtaVerificationResponse>> VerifyCtaRecognition(string filename, CancellationToken token = default)
        {
            try
            {
                return await _restService.Execute<ITasksApi, CtaVerificationResponse>(api => api.VerifyCtaRecognition(filename, token));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return TasksService.Failure<CtaVerificationResponse>(null, e, true);
            }
        }

        public async Task<Response<string>> GetPromoCode(int taskId, int commandId, CancellationToken cancellationToken = default)
        {
            try
            {
                return await _restService.Execute<ITasksApi, string>(api => api.GetPromoCode(taskId, commandId, cancellationToken));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return TasksService.Failure<string>(null, e, true);
            }
        }

        public void ClearCounter(int id)
        {
            // Removing an id that has no counter does nothing.
            AnswersSent.TryRemove(id, out _);
        }

        /// <summary>
        /// Null when the file cannot be read; a timeout of the request gives a response with
        /// IsTimeoutError set.
        /// </summary>
        private async Task<MediaResponse> UploadFile(TaskCommand command, int commandType, File file, CancellationToken token)
        {
            var position = ServicesLocation.LocationService?.MostRecentLocation ?? Geolocation.NullLocation;
            MediaResponse media = null;
            try
            {
                await _fileStore.TryReadBinaryFileAsync(file.FileLocalPath, async stream =>
                {
                    // No content type is given here, unlike VerifyRtr, which marks its images as
                    // image/jpeg.
                    var streamPart = new StreamPart(stream, file.FileName);
                    var response = await _restService.Execute<ITasksApi, MediaResponse>(api => api.AddFile(command.TaskId, command.LocationId,
                        command.CommandId, commandType, position.Latitude, position.Longitude, _wifiService.AvailableWifiNetworks,
                        streamPart, token));
                    // Results may be null. Media also stays null when the file cannot be read, and
                    // the caller treats both as a failure.
                    media = response.Results;
                    return true;
                });
            }
            catch (TaskCanceledException) when (!token.IsCancellationRequested)
            {
                // A TaskCanceledException while the caller's token is not cancelled is taken as a
                // request timeout. A cancellation through the token is not caught here and
                // propagates.
                return new MediaResponse { IsTimeoutError = true, FileName = file.FileName };
            }

            // Only a non-empty Url marks the file as uploaded and stores its address. Otherwise
            // the response is still returned, but the file stays pending for the next call.
            if (media != null && !string.IsNullOrEmpty(media.Url))
            {
                file.FileUrl = media.Url;
                file.IsUploaded = true;
            }

            return media;
        }
    }
}

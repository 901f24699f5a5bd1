/*
 * Wraps the training endpoints of a REST service so that callers get Response objects or lists
 * instead of exceptions. Reads fetch either all trainings or one training's commands. Commands are
 * put in order by following each command's next-command link, starting from the Start command. The
 * content and test views then filter that ordered list by command type. Write actions (start,
 * finish, cancel, post answers) turn Refit API failures into messages chosen by HTTP status, and
 * any other exception into its own message; the injected rest service is the only state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Resources;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using TrainingLight = LorviNo.Core.Models.Trainings.TrainingLight;

namespace LorviNo.Core.Services.Tasks
{
    public class TrainingsService : ITrainingsService
    {
        /// <summary>
        /// A non-standard HTTP status. PostAnswers reports it as the literal text "474" instead of
        /// passing it through HandleApiException, so callers can tell it apart from other failures.
        /// </summary>
        public const int BadAnswerCode = 474;

        private readonly IRestService _restService;

        public TrainingsService(IRestService restService)
        {
            _restService = restService;
        }

        public async Task<Response<List<TrainingLight>>> GetTrainings(CancellationToken token = default)
        {
            try
            {
                // Each API result is mapped to a light model one by one, so the output list keeps
                // the order the API returned.
                var trainingsApiResponse = await _restService.Execute<ITrainingsApi, List<TaskModelLightResponse>>(api => api.GetAllTrainings(token));

                return new Response<List<TrainingLight>>(
                    trainingsApiResponse
                        .Results
                        .Select(r => r.ToTrainingLightModel())
                        .ToList());
            }
            catch (Exception e)
            {
                // Any failure, including cancellation, yields an empty list with the error message attached.
                return new Response<List<TrainingLight>>(new List<TrainingLight>()).AddErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Unlike the other reads, this one returns a bare list with no error message attached.
        /// </summary>
        public async Task<List<TaskCommandResponse>> GetTrainingCommands(int trainingId, CancellationToken token = default)
        {
            try
            {
                return await FetchTrainingCommands(trainingId, token);
            }
            catch (Exception)
            {
                // Sorting an empty list finds no Start command and returns a new empty list. The
                // exception is dropped, so a failure looks the same as a training with no
                // commands.
                return SortCommandsByNextCommandRelation(new List<TaskCommandResponse>());
            }
        }

        /// <summary>
        /// Content keeps Content and Image commands, while the test keeps TrainingChallenge
        /// commands. Both come from the same fetched and sorted list.
        /// </summary>
        public Task<Response<List<TrainingCommand>>> GetTrainingContent(int trainingId, CancellationToken token = default)
            => LoadTrainingCommands(trainingId, CreateTrainingContentCollection, token);

        public Task<Response<List<TrainingCommand>>> GetTrainingTest(int trainingId, CancellationToken token = default)
            => LoadTrainingCommands(trainingId, CreateTrainingTestCollection, token);

        /// <summary>
        /// A failed fetch gives an empty list with the error message attached.
        /// </summary>
        private async Task<Response<List<TrainingCommand>>> LoadTrainingCommands(int trainingId,
            Func<IEnumerable<TaskCommandResponse>, List<TrainingCommand>> select, CancellationToken token)
        {
            try
            {
                // The filter runs after sorting, so the selected commands stay in chain order.
                return new(select(await FetchTrainingCommands(trainingId, token)));
            }
            catch (Exception e)
            {
                return new Response<List<TrainingCommand>>(new List<TrainingCommand>()).AddErrorMessage(e.Message);
            }
        }

        private async Task<List<TaskCommandResponse>> FetchTrainingCommands(int trainingId, CancellationToken token)
        {
            var commandsApiResponse = await _restService.Execute<ITrainingsApi, List<TaskCommandResponse>>(api => api.GetTrainingDetails(trainingId, token));

            // Materialized once so the sort can scan the list again for each link it follows.
            var commandsList = commandsApiResponse.Results.ToList();

            return SortCommandsByNextCommandRelation(commandsList);
        }

        public async Task<Response> StartTraining(int trainingId, CancellationToken cancellationToken = default)
        {
            try
            {
                return await _restService.Execute<ITrainingsApi>(api => api.StartTraining(trainingId, cancellationToken));
            }
            catch (Refit.ApiException e)
            {
                return HandleApiException(e);
            }
            catch (Exception e)
            {
                return new Response().AddErrorMessage(e.Message);
            }
        }

        public async Task<Response> MarkTrainingAsFinished(int trainingId, CancellationToken cancellationToken = default)
        {
            try
            {
                return await _restService.Execute<ITrainingsApi>(api => api.MarkTrainingAsFinished(trainingId, cancellationToken));
            }
            catch (Refit.ApiException e)
            {
                return HandleApiException(e);
            }
            catch (Exception e)
            {
                return new Response().AddErrorMessage(e.Message);
            }
        }

        public async Task<Response> CancelTraining(int trainingId, CancellationToken cancellationToken = default)
        {
            try
            {
                return await _restService.Execute<ITrainingsApi>(api => api.CancelTraining(trainingId, cancellationToken));
            }
            catch (Refit.ApiException e)
            {
                return HandleApiException(e);
            }
            catch (Exception e)
            {
                return new Response().AddErrorMessage(e.Message);
            }
        }

        public async Task<Response> PostAnswers(int trainingId, TrainingCommandResult answers, CancellationToken cancellationToken = default)
        {
            try
            {
                return await _restService.Execute<ITrainingsApi>(api => api.PostAnswer(trainingId, answers, cancellationToken));
            }
            catch (Refit.ApiException e)
            {
                // This check must come before HandleApiException, whose default branch would
                // otherwise return the exception message instead of the code.
                if (e.StatusCode == (HttpStatusCode)BadAnswerCode)
                {
                    return new Response().AddErrorMessage(BadAnswerCode.ToString());
                }
                return HandleApiException(e);
            }
            catch (Exception e)
            {
                return new Response().AddErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// BadRequest becomes the task-not-found text and BadGateway the server-not-responding
        /// text. Any other status falls back to the exception message.
        /// </summary>
        private static Response HandleApiException(Refit.ApiException e)
        {
            switch (e.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    return new Response().AddErrorMessage(UserInterface.Response_TaskNotFound);

                case HttpStatusCode.BadGateway:
                    return new Response().AddErrorMessage(UserInterface.Response_ServerNotResponding);

                default:
                    return new Response().AddErrorMessage(e.Message);
            }
        }

        private static List<TrainingCommand> CreateTrainingContentCollection(IEnumerable<TaskCommandResponse> stored)
            => stored
                .Where(s => s.CommandType == CommandType.Content || s.CommandType == CommandType.Image)
                .Select(c => c.ToTrainingCommandModel())
                .ToList();
        
        private static List<TrainingCommand> CreateTrainingTestCollection(IEnumerable<TaskCommandResponse> stored)
            => stored
                .Where(s => s.CommandType == CommandType.TrainingChallenge)
                .Select(c => c.ToTrainingCommandModel())
                .ToList();

        /// <summary>
        /// Builds a chain by starting at the first Start command and then picking the first command
        /// whose CommandId equals the current command's first NextCommandRelation target. Commands
        /// that cannot be reached from Start are left out. For example, A(Start, next 5), B(id 5,
        /// next 9), C(id 9, no relation) and D(id 7) give [A, B, C], and D is dropped.
        /// </summary>
        private List<TaskCommandResponse> SortCommandsByNextCommandRelation(IEnumerable<TaskCommandResponse> stored)
        {
            var commandsCollection = stored.ToList();

            var orderedCollection = new List<TaskCommandResponse>();

            var nextCommand = commandsCollection.FirstOrDefault(x => x.CommandType == CommandType.Start);

            // Without a Start command there is no chain to follow, so a copy in the original order
            // is returned.
            if (nextCommand is null)
            {
                return commandsCollection.ToList();
            }

            do
            {
                orderedCollection.Add(nextCommand);
                // Only the first relation of each command is followed. If several commands share
                // the target id, the earliest one in the list wins. The loop ends when no command
                // matches the link.
                nextCommand = commandsCollection.FirstOrDefault(x => x.CommandId == nextCommand.NextCommandRelation?.FirstOrDefault()?.NextCommandId);
            } while (nextCommand is not null);
            return orderedCollection;
        }
    }
}

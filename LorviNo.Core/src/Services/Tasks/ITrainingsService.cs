/*
 * Declares asynchronous training operations, each returning a Response wrapper and taking an
 * optional cancellation token. Reads return typed lists, while start, finish, cancel and answer
 * posting return a bare Response.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Models.Trainings;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Services.Tasks {
    public interface ITrainingsService {
        Task<Response<List<TrainingLight>>> GetTrainings(CancellationToken token = default);
        /// <summary>
        /// Content and test share the TrainingCommand list shape, so only the method called tells
        /// them apart.
        /// </summary>
        Task<Response<List<TrainingCommand>>> GetTrainingContent(int id, CancellationToken cancellationToken = default);
        Task<Response<List<TrainingCommand>>> GetTrainingTest(int id, CancellationToken cancellationToken = default);
        Task<Response> StartTraining(int trainingId, CancellationToken cancellationToken = default);
        Task<Response> MarkTrainingAsFinished(int trainingId, CancellationToken cancellationToken = default);
        Task<Response> CancelTraining(int trainingId, CancellationToken cancellationToken = default);
        Task<Response> PostAnswers(int trainingId, TrainingCommandResult answers, CancellationToken cancellationToken = default);
    }
}

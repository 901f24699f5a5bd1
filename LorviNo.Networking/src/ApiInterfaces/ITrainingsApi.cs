/*
 * Declares Refit endpoints for the e-learning flow. They list trainings, load one training's
 * commands and start a training. They also post answers to its commands and mark the training
 * finished or cancel it. The training id is the only value these calls share, and every method
 * accepts an optional CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface ITrainingsApi
    {
        [Get("/api/elearning/getAllTrainings")]
        Task<List<TaskModelLightResponse>> GetAllTrainings(CancellationToken cancellationToken = default);

        [Get("/api/elearning/getTrainingDetails/{trainingId}")]
        Task<List<TaskCommandResponse>> GetTrainingDetails(int trainingId, CancellationToken cancellationToken = default);

        /// <summary>
        /// StartTraining passes the id as a query value, while the later calls put it in the route.
        /// </summary>
        [Post("/api/elearning/startTraining?TrainingId={trainingId}")]
        Task<Response> StartTraining(int trainingId, CancellationToken cancellationToken = default);

        [Post("/api/elearning/{trainingId}/commandsAnswers")]
        Task<Response> PostAnswer(int trainingId, TrainingCommandResult result, CancellationToken cancellationToken = default);

        [Post("/api/elearning/{trainingId}/markAsFinished")]
        Task<Response> MarkTrainingAsFinished(int trainingId, CancellationToken cancellationToken = default);

        [Post("/api/elearning/{trainingId}/cancelTraining")]
        Task<Response> CancelTraining(int trainingId, CancellationToken cancellationToken = default);
    }
}

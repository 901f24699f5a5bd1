/*
 * Talks to the backend about a task's commands. It fetches the commands for a task and location at
 * a given position, and uploads command files and RTR images. It sends answers and results,
 * verifies RTR and CTA recognition, and fetches promo codes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using AutoMapper;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Services.Tasks
{
  public interface ICommandsService
  {
    /// <summary>
    /// The token has no default here, so every caller must supply one.
    /// </summary>
    Task<Response<List<TaskCommand>>> GetAgentTaskCommands(int taskId, int locationId, Geolocation geolocation,
      CancellationToken token);

    /// <summary>
    /// The constraint admits only types that are both a TaskCommand and an ITaskFileCommand, so the
    /// command's Files list is available. The result is a plain list of MediaResponse, not wrapped
    /// in a Response.
    /// </summary>
    Task<List<MediaResponse>> UploadTaskFileCommandData<TCommand>(TCommand taskFileCommand,
      CancellationToken token = default(CancellationToken)) where TCommand : TaskCommand, ITaskFileCommand;

    /// <summary>
    /// Returns a single MediaResponse for the image of the RTR command, with no Response wrapper.
    /// </summary>
    Task<MediaResponse> UploadTaskCommandRtrImageData(TaskCommandRtr taskCommandRtr,
      CancellationToken token = default(CancellationToken));

    /// <summary>
    /// Sends the command object itself, whereas PostAnswer sends a TaskCommandResult together with
    /// the task id and position.
    /// </summary>
    Task<Response> AnswerCommand(TaskCommand command, CancellationToken token = default(CancellationToken));

    Task<Response> PostAnswer(int taskId, TaskCommandResult result, Geolocation geolocation,
      CancellationToken cancellationToken = default);

    Task<Response> VerifyRtr(VerifyRtrModel verifyRtrModel, CancellationToken token = default);
    Task<Response<CtaVerificationResponse>> VerifyCtaRecognition(string filename, CancellationToken token = default);
    Task<Response<string>> GetPromoCode(int taskId, int commandId, CancellationToken cancellationToken = default);
    /// <summary>
    /// This is synchronous, unlike the other members, and takes only an int id.
    /// </summary>
    void ClearCounter(int id);
  }
}

/*
 * Repository contracts, each closing IRepository over a data type and the database record type it
 * is stored as. None of the interfaces shown adds members of its own.
 */
using LorviNo.Core.Models.Products;
using LorviNo.Database.Models.Tasks;
using LorviNo.Database.Models.Trainings;
using LorviNo.Networking.Models.Responses.Tasks;

namespace LorviNo.Core.Repositories.Contracts
{
    /// <summary>
    /// Stored tasks of the agent.
    /// </summary>
    public interface ITasksRepository : IRepository<TaskModelLightResponse, TaskModelLightDto>
    {
    }

    /// <summary>
    /// Stored steps of tasks, with their answers.
    /// </summary>
    public interface ICommandsRepository : IRepository<TaskCommandResponse, TaskCommandDto>
    {
    }

    /// <summary>
    /// Trainings share the task response type but are stored as training records rather than task
    /// records.
    /// </summary>
    public interface ITrainingsRepository : IRepository<TaskModelLightResponse, TrainingModelLightDto>
    {
    }

    /// <summary>
    /// Single product entries paired with their stored form.
    /// </summary>
    public interface IProductEansRepository : IRepository<EanProductData, EanProductDataDto>
    {
    }

    /// <summary>
    /// Lists of product entries paired with their own stored form.
    /// </summary>
    public interface IProductEansListRepository : IRepository<EanProductDataList, EanProductDataListDto>
    {
    }
}

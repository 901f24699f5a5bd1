/*
 * Contract for a task command that produces a string response.
 */
namespace LorviNo.Core.Models.Tasks.Command
{
    public interface IResponseToApi
    {
        string Response();
    }
}

/*
 * Command with no fields of its own and no type attribute; it has no constructor that sets
 * CommandType.
 */
namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskCommandEmpty : ApiTaskCommand
    {

    }
}

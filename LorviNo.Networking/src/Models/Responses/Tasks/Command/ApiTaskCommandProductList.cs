using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    /// <summary>
    /// Product list step; stored whole as JSON.
    /// </summary>
    [ApiTaskCommandType(CommandType.ProductList)]
    public class ApiTaskCommandProductList : ApiTaskCommand
    {
        public ApiTaskCommandProductList()
        {
            CommandType = CommandType.ProductList;
        }
    }
}

using Refit;
using LorviNo.Networking.Configuration;
using LorviNo.Networking.Models;


namespace LorviNo.Networking.ApiInterfaces
{
    /// <summary>
    /// Lookup result: a list of string name and id pairs with the TeritorialUnitType they belong
    /// to, held in a public field.
    /// </summary>
    public class TerytModel
    {
        public string Name { get; set; }

        public string Id { get; set; }
    }

    public class TerytResponseModel
    {
        public TeritorialUnitType DataType;

        public System.Collections.Generic.IList<TerytModel> Data { get; set; }
    }
}

/*
 * Holds one static AutoMapper configuration that maps item-list commands, teryt models and
 * list-item data between the core and API types. The two bool Map overloads look up the registered
 * type map whose source type equals the input's runtime type and map to that map's destination
 * type. Success is reported through the return value and the out parameter rather than by
 * throwing.
 */
using System.Linq;
using AutoMapper;
using LorviNo.Core.Models.Products;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services.Addresses;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Utils
{
	/// <summary>
	/// Holds one shared configuration. Each call builds a new Mapper from it.
	/// </summary>
	public static class Mapping
    {
        private static readonly MapperConfiguration _mapperConfiguration;

        static Mapping()
        {
            _mapperConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TaskCommandItemsList, ApiTaskCommandItemsList>();
                cfg.CreateMap<ApiTaskCommandItemsList, TaskCommandItemsList>();
                // ReverseMap registers both directions.
                cfg.CreateMap<PresentationModelTeryt, TerytModel>()
                    .ReverseMap();

                cfg.CreateMap<ItemsListItemData, ItemsListItem>();
                
                cfg.CreateMap<ItemsListItem, ItemsListItemData>();
            });
        }

        /// <summary>
        /// Map ApiTaskCommand to Core task command
        /// </summary>
        public static bool Map(ApiTaskCommand from, out TaskCommand taskCommand)
        {
            // Cleared first, so every path that returns false leaves the out value null.
            taskCommand = null;
            var map = new Mapper(_mapperConfiguration);

            try
            {
                // First throws when no map has this source type, and the catch below turns that
                // into false. For example, an ApiTaskCommandItemsList input resolves to
                // TaskCommandItemsList.
                var typeMap = _mapperConfiguration.GetAllTypeMaps().First(t => t.SourceType == from.GetType());
                // When the mapped result is not a TaskCommand, the pattern fails and the method
                // falls through to false.
                if (map.Map(from, from.GetType(), typeMap.DestinationType) is TaskCommand cmd)
                {
                    taskCommand = cmd;
                    return true;
                }
            }
            catch
            {
                // ignored
            }

            // Reached on a missing map, a result of the wrong type, or any mapping exception.
            return false;
        }

        /// <summary>
        /// Map Core.TaskCommand to ApiTaskCommand
        /// </summary>
        public static bool Map(TaskCommand from, out ApiTaskCommand taskCommand)
        {
            taskCommand = null;
            var map = new Mapper(_mapperConfiguration);

            try
            {
                // The same lookup runs in the core-to-API direction, for example from
                // TaskCommandItemsList to ApiTaskCommandItemsList.
                var typeMap = _mapperConfiguration.GetAllTypeMaps().First(t => t.SourceType == from.GetType());
                if (map.Map(from, from.GetType(), typeMap.DestinationType) is ApiTaskCommand cmd)
                {
                    taskCommand = cmd;
                    return true;
                }
            }
            catch
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// Maps input onto a new T through the shared configuration.
        /// </summary>
        public static T Copy<T>(T input)
        {
            var map = new Mapper(_mapperConfiguration);
            return map.Map<T>(input);
        }

        /// <summary>
        /// Maps from the runtime type of input. Unlike the bool overloads, failures throw here.
        /// </summary>
        public static TOut Map<TIn, TOut>(this TIn input)
        {
            var map = new Mapper(_mapperConfiguration);
            return map.Map<TOut>(input);
        }
    }
}

/*
 * Keeps a static map from CommandType values to the classes in this assembly that carry
 * ApiTaskCommandTypeAttribute. The first use of the class runs the static constructor, which
 * starts a background scan that fills the map, and WaitForInitialize exposes that scan's task.
 * Await that task before calling GetType, because until the scan finishes GetType may find nothing
 * and return ApiTaskCommandEmpty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Networking
{
    public static class TaskApiType
    {
        private static Task _initTask;

        private static Dictionary<CommandType, Type> commandTypeDictionary;

        static TaskApiType()
        {
            commandTypeDictionary = new Dictionary<CommandType, Type>();
            _initTask = FindAllCommandTypes();
        }

        /// <summary>
        /// Empty: calling it is enough to run the static constructor, which starts the scan.
        /// </summary>
        public static void Initialize()
        {
        }

        public static Task WaitForInitialize => _initTask;

        private static Task FindAllCommandTypes()
        {
            return Task.Run(() =>
            {
                var assembly = Assembly.GetExecutingAssembly();
                foreach (var type in assembly.GetTypes())
                {
                    if (type.GetCustomAttributes(typeof(ApiTaskCommandTypeAttribute), true) is ApiTaskCommandTypeAttribute[] typeAttrs)
                    {
                        foreach (var typeAttr in typeAttrs)
                        {
                            // The first type found for a CommandType is kept, and later types that
                            // claim the same CommandType are skipped.
                            if (!commandTypeDictionary.TryGetValue(typeAttr.CommandType, out var _))
                            {
                                commandTypeDictionary.Add(typeAttr.CommandType, type);
                            }
                        }
                    }
                }
                return;
            });
        }

        public static Type GetType(CommandType commandType)
        {
            try
            {
                // A missing key throws KeyNotFoundException, which is caught below, so an
                // unregistered CommandType yields ApiTaskCommandEmpty.
                return commandTypeDictionary[commandType];
            }
            catch (Exception)
            {
                return typeof(ApiTaskCommandEmpty);
            }
        }
    }
}

/*
 * Ties a command class to one CommandType. With no AttributeUsage it takes the defaults, so it
 * fits any target and is inherited.
 */
using System;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskCommandTypeAttribute : Attribute
    {
        public CommandType CommandType { get; }

        public ApiTaskCommandTypeAttribute(CommandType commandType)
        {
            CommandType = commandType;
        }
    }
}

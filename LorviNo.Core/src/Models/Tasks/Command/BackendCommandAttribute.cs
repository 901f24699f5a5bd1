/*
 * Attribute that attaches a CommandType value to a class, readable back through its CommandType
 * property.
 */
using System;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command
{
    class BackendCommandAttribute : Attribute
    {
        public CommandType CommandType { get; }

        public BackendCommandAttribute(CommandType commandType) => CommandType = commandType;
    }
}

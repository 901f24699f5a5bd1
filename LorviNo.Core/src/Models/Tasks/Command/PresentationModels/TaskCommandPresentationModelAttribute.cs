/*
 * Marks a presentation model class with the command types it serves; params lets one class cover
 * several types, as the audio model does for Audio and Video.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    public class TaskCommandPresentationModelAttribute : Attribute
    {
        public List<CommandType> CommandType { get; }

        public TaskCommandPresentationModelAttribute(params CommandType[] cmdType)
        {
            CommandType = new List<CommandType>();
            CommandType.AddRange(cmdType);
        }
    }
}

/*
 * Holds the fields shared by every command presentation model: identity, grouping, location,
 * completion and upload flags, the answer text, and reject or forbid settings. Subclasses add
 * type-specific settings and override two hooks: Parse reads extra values from a string
 * dictionary, and Initialized rebuilds their UI state from the stored Answer.
 */
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    public class BaseTaskCommandPresentationModel
    {
        public string DuplicatedItemName { get; set; }
        public string GroupName { get; set; }
        
        public List<string> ExamplesPhotos { get; set; }
        public int? DuplicateCommandId { get; set; }
        /// <summary>
        /// Virtual so subclasses can compute the answer from their own state on read while still
        /// storing the assigned text.
        /// </summary>
        public virtual string Answer { get; set; }
        public bool HasAdditionalComment { get; set; }
        public string CommentField { get; set; }
        public string AdditionalComment { get; set; }
        public int LocationGroupId { get; set; }
        public int? ParentCommandId { get; set; }
        public int CommandId { get; set; }
        public string MobileId { get; set; }
        
        public int? CommandGroupId { get; set; }
        public int TaskId { get; set; }
        public bool IsUploaded { get; set; }
        public bool IsRequired { get; set; }
        public bool IsCompleted { get; set; }
        public int LocationId { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public CommandType CommandType { get; set; }

        public bool IsGroupCommand { get; set; } = false;

        public List<NextCommandRelation> NextCommandRelation { get; set; }
        
        public bool CanBeForbidden { get; set; }
        public string ForbiddenLabel { get; set; }
        public string OperatorRejectComment { get; set; }
        public bool IsCommandToCorrect { get; set; }

        /// <summary>
        /// No-op hook; overrides read their own keys and leave defaults in place when a key is
        /// absent.
        /// </summary>
        public virtual void Parse(Dictionary<string, string> dictionary)
        {
        }

        /// <summary>
        /// No-op hook; overrides read the text last assigned to Answer, so Answer must be set
        /// before this runs.
        /// </summary>
        public virtual void Initialized()
        {
        }
    }
}

/*
 * Holds one product entry of a response: its name, id, value, location and new/found flags. It
 * also carries answer items and additional parameters; both lists start empty, and
 * `AdditionalParameters` is get-only, so its list instance is never replaced.
 */
using System.Collections.Generic;
using LorviNo.Models.Commands;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class ResponseProductData
    {
        public string Name { get; set; }

        public int Id { get; set; }

        public string Value { get; set; }

        public string Location { get; set; }
        public bool IsNew { get; set; }
        public bool IsFound { get; set; }
        public List<AnswerItem> CommandsAnswer { get; set; } = new List<AnswerItem>();

        public List<AdditionalParameter> AdditionalParameters { get; } = new List<AdditionalParameter>();

    }
}

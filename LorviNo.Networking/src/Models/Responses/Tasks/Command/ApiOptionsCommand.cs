/*
 * Base for commands answered by picking options; Initialized orders the options and marks which
 * one matches Answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiOptionsCommand : ApiTaskCommand
    {
        [JsonProperty("options")]
        public List<Option> Options { get; set; }

        public override void Initialized()
        {
            if (Options == null)
                return;

            if (Options.Any())
            {
                // Options are sorted only when exactly one has Order 0: orders 0,2,1 become 0,1,2,
                // while 0,0,0 or 1,3,2 keep the order received.
                if (Options.Count(o => o.Order == 0) == 1)
                {
                    Options = Options.OrderBy(o => o.Order).ToList();
                }
            }

            foreach (var option in Options)
            {
                // An option is checked only when Answer equals its BackendId as text, so "5"
                // checks id 5 and a null Answer checks none.
                option.IsChecked = Answer == option.BackendId.ToString();
            }
        }
    }
}

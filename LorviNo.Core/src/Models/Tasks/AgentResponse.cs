/*
 * Carries one agent-side result: whether a new chat message or vacation applies, the notification
 * channel and its visibility, the light task list, an error flag and an optional quarantine end
 * date.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks
{
    public class AgentResponse
    {
        public bool HasNewChatMessage { get; set; }
        public bool UserHasVacation { get; set; }
        public NotificationChannel NotificationChannel { get; set; }
        public NotificationChannelVisibility NotificationChannelVisibility { get; set; }
        public List<AgentTaskLight> Tasks { get; set; }
        public bool WithError { get; set; }
        public DateTime? EndQuarantineDate { get; set; }
    }
}

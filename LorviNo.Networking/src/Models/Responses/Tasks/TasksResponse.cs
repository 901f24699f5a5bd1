/*
 * Deserialised from the task list reply. Tasks holds light task entries, and beside them come the
 * unread chat flag, the vacation flag and the user's notification channel settings.
 * EndQuarantineDate is nullable, so a missing or null value leaves it null, and a missing tasks
 * key leaves Tasks null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    /// <summary>
    /// The agent's task list with the account flags that come with it.
    /// </summary>
    public class TasksResponse
    {
        [JsonProperty("tasks")]
        public List<TaskModelLightResponse> Tasks { get; set; }

        [JsonProperty("hasNewChatMessage")]
        public bool HasNewChatMessage { get; set; }

        [JsonProperty("userHasVacation")]
        public bool UserHasVacation { get; set; }

        [JsonProperty("notificationChannel")]
        public NotificationChannel NotificationChannel { get; set; }

        [JsonProperty("notificationChannelVisibility")]
        public NotificationChannelVisibility NotificationChannelVisibility { get; set; }

        [JsonProperty("endQuarantineDate")]
        public DateTime? EndQuarantineDate { get; set; }
    }
}

/*
 * Realm-persisted weekly schedule for a task, holding start, end and finished hour timestamps plus
 * seven weekday flags.
 */
using System;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class TaskCycleDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        public string MobileId { get; set; }

        public DateTimeOffset StartHour { get; set; }
        public DateTimeOffset EndHour { get; set; }
        public DateTimeOffset FinishedHour { get; set; }
        public bool Mondays { get; set; }
        public bool Tuesdays { get; set; }
        public bool Wednesdays { get; set; }
        public bool Thursdays { get; set; }
        public bool Fridays { get; set; }
        public bool Saturdays { get; set; }
        public bool Sundays { get; set; }

        public TaskCycleDto()
        {
            // Each new instance gets a fresh GUID string as its primary key, so callers need not
            // set MobileId themselves.
            MobileId = Guid.NewGuid().ToString();
        }
    }
}

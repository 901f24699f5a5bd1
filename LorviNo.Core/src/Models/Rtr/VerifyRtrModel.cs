/*
 * Data bundle with image files, latitude and longitude, task, location and command ids, and an
 * orientation string.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Models.Rtr
{
    public class VerifyRtrModel
    {
        public IList<File> Images { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int TaskId { get; set; }
        public int LocationId { get; set; }
        public int CommandId { get; set; }
        public string Orientation { get; set; }
    }
}

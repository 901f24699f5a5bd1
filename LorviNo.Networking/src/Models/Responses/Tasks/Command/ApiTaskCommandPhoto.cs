/*
 * Photo command stored through the inherited Files list. It adds example photos, a contour, a
 * requested count, a stream path, a rating flag and margins.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Photo)]
    public class ApiTaskCommandPhoto : ApiTaskCommandFile
    {
        public ApiTaskCommandPhoto()
        {
            CommandType = CommandType.Photo;
        }

        [JsonProperty("examplesPhotos")]
        public List<string> ExamplePhotos { get; set; }
        [JsonProperty("photoContour")]
        public string PhotoContour { get; set; }
        /// <summary>
        /// PhotosCount is typed as a string, so any numeric use has to parse it first.
        /// </summary>
        [JsonProperty("photosCount")]
        public string PhotosCount { get; set; }
        [JsonProperty("streamPath")]
        public string StreamPath { get; set; }
        [JsonProperty("toBeRating")]
        public bool ToBeRating { get; set; }
        [JsonProperty("verticalMargin")]
        public float VerticalMargin { get; set; }
        [JsonProperty("horizontalMargin")]
        public float HorizontalMargin { get; set; }
    }
}

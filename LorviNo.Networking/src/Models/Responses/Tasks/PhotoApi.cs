/*
 * Reads a file description from JSON: its contents kept as a string, its content type, its
 * download name and its last-modified time with offset.
 */
using System;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    public class PhotoApi
    {
        [JsonProperty("fileContents")]
        public string FileContents { get; set; }

        [JsonProperty("contentType")]
        public string ContentType { get; set; }

        [JsonProperty("fileDownloadName")]
        public string FileDownloadName { get; set; }

        [JsonProperty("lastModified")]
        public DateTimeOffset LastModified { get; set; }
    }
}

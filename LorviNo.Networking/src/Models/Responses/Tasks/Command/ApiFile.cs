/*
 * Plain file record with no JSON name attributes, so a serializer binds its properties by their C#
 * names.
 */
using System;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiFile
    {
        public string FileName { get; set; }
        public string FileLocalPath { get; set; }
        public string FileUrl { get; set; }
        public int Type { get; set; }
        public bool IsUploaded { get; set; }
        public string MobileId { get; set; }
    }
}

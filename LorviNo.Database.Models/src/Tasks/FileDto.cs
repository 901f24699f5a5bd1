/*
 * Realm-stored record of one file, keeping its name, a local path and a URL side by side with an
 * integer type code and an upload flag.
 */
using System;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class FileDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public string FileName { get; set; }

        [Preserve]
        public string FileLocalPath { get; set; }

        [Preserve]
        public string FileUrl { get; set; }

        [Preserve]
        public int Type { get; set; }

        [Preserve]
        public bool IsUploaded { get; set; }
    }
}

/*
 * Database-list command: a subprocess command extended with item and source data URLs, dynamic
 * values per list, a source file edit time, scan and add-item switches, and custom texts for
 * scanned and unscanned states.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.DatabaseList)]
    public class ApiTaskCommandItemsList : ApiTaskSubprocessCommand
    {
        public ApiTaskCommandItemsList()
        {
            CommandType = CommandType.DatabaseList;
        }

        [JsonProperty("itemsDataUrl")]
        public string ItemsDataUrl { get; set; }
        [JsonProperty("dynamicValuesPerItemsList")]
        public List<DynamicValuesResponse> DynamicValues { get; set; }
        [JsonProperty("sourceFileLastEditDate")]
        public DateTimeOffset SourceFileLastEditDate { get; set; }
        [JsonProperty("shouldScan")]
        public bool ShouldScan { get; set; }
        [JsonProperty("scanWithDatabase")]
        public bool ScanWithDatabase { get; set; }
        /// <summary>
        /// Several C# names differ from their JSON keys: ShouldAddItem reads "shouldAddNewItems",
        /// and CustomScannedText reads "descriptionCompleted". Renaming a property keeps binding,
        /// but changing an attribute key breaks it.
        /// </summary>
        [JsonProperty("shouldAddNewItems")]
        public bool ShouldAddItem { get; set; }
        [JsonProperty("sourceDataUrl")]
        public string SourceDataUrl { get; set; }
        [JsonProperty("descriptionIncompleted")]
        public string CustomNotScannedText { get; set; }
        [JsonProperty("descriptionCompleted")]
        public string CustomScannedText { get; set; }
    }
}

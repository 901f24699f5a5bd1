/*
 * Presentation model for item-list subprocess commands, extending the subprocess model with source
 * and item data URLs, scanning and add-item switches, custom scanned and not-scanned texts,
 * dynamic values and the source file's last edit date. It holds data only and adds no behaviour.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Subprocess_ItemsList)]
    public class TaskCommandItemsListPresentationModel : TaskCommandSubprocessPresentationModel
    {
        public string SourceDataUrl { get; set; }
        public string ItemsDataUrl { get; set; }
        public bool ShouldScan { get; set; }
        public bool ScanWithDatabase { get; set; }
        public bool ShouldAddItem { get; set; }
        
        public string CustomNotScannedText { get; set; }
        
        public string CustomScannedText { get; set; }
        
        public List<DynamicValues> DynamicValues { get; set; }   
        
        public DateTimeOffset SourceFileLastEditDate { get; set; }
    }
}

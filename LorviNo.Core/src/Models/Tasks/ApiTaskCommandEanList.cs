using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// Data of an EAN step as it is kept in local storage: the products to scan, the reference
    /// products, the extra parameters asked for each product and the scanning switches.
    /// </summary>
    public abstract class ApiTaskCommandEanData : ApiTaskCommand
    {
        public List<EanAdditionalParameter> AdditionalParameters { get; set; }
        public List<EanListItem> EanListItemsCollection { get; set; }
        public List<EanListItem> ComparableData { get; set; }
        public bool ShouldSkipScanner { get; set; }
        public bool ShouldScanExactEans { get; set; }
        public bool ShouldAddNewProducts { get; set; }
        public bool ShouldSendEmailReport { get; set; }
        public bool ScanWithDataBase { get; set; }
        public string ReportEmailDomain { get; set; }
        public string DescriptionLabel { get; set; }
        public bool IsList { get; set; }
        public string SourceDataUrl { get; set; }
        public DateTimeOffset SourceFileLastEditDate { get; set; }
    }

    /// <summary>
    /// Data of an EAN list step.
    /// </summary>
    public class ApiTaskCommandEanList : ApiTaskCommandEanData
    {
        public ApiTaskCommandEanList()
        {
            CommandType = CommandType.EanList;
        }
    }

    /// <summary>
    /// Data of a single-EAN scan step.
    /// </summary>
    public class ApiTaskCommandScanEan : ApiTaskCommandEanData
    {
        public ApiTaskCommandScanEan()
        {
            CommandType = CommandType.ScanEan;
        }
    }
}

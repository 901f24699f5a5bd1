/*
 * Generic page wrapper: PageNumber and PageSize place Items within a list of TotalCount entries.
 * Items has no initializer, so it stays null when the JSON lacks an items key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Base
{
    /// <summary>
    /// One page of a longer list.
    /// </summary>
    public class PageResponse<TItem>
    {
        [JsonProperty("pageNumber")]
        public int PageNumber { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        [JsonProperty("items")]
        public List<TItem> Items { get; set; }
    }
}

/*
 * Immutable wrapper for a result sequence with optional paging data; each paging value stays null
 * when not supplied.
 */
namespace LorviNo.Core.Models.SignalR
{
    using System.Collections.Generic;

    public class DataResult<T>
    {
        /// <summary>
        /// The paging parameters run pageCount, pageNumber, pageSize, unlike the property order, so
        /// positional callers must follow this order.
        /// </summary>
        public DataResult(
            IEnumerable<T> result,
            int? pageCount = null,
            int? pageNumber = null,
            int? pageSize = null)
        {
            PageCount = pageCount;
            PageNumber = pageNumber;
            PageSize = pageSize;
            Result = result;
        }

        public IEnumerable<T> Result { get; }

        public int? PageNumber { get; }

        public int? PageSize { get; }

        public int? PageCount { get; }
    }
}

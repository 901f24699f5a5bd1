/*
 * Fetches the latest measurements that match a set of tags, with optional cancellation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LorviNo.Core.Repositories.Contracts
{
    public interface ISensorRepositiry
    {
        Task<List<Measurement>> LastMeasurement(IEnumerable<string> searchingTags, CancellationToken token = default(CancellationToken));
    }
}

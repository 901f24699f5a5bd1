/*
 * Scans an EAN code once and awaits the string. Alternatively, it passes scanned codes to an async
 * callback that returns a bool.
 */
using System;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Scanner
{
    public interface IEanScannerService
    {
        Task<string> Scan();
        void Scan(Func<string,Task<bool>> onItemScanned);
    }
}

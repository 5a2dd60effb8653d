/*
 * Declares an awaitable scan whose result is a string.
 */
using System;
using System.Threading.Tasks;

namespace LorbeVik.Utils
{
    public interface IBarcodeScanner
    {
        Task<String> ScanAsync();
    }
}

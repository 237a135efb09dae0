/*
 * Lets a disposable provider clear its cache on request.
 */
using System;

namespace QUADATO.Harness.Core.Library.Interfaces
{
    public interface ILibraryProviderWithCache : IDisposable
    {
        void ClearCache();
    }
}

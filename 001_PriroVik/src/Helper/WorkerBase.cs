/*
 * Base class whose Dispose only suppresses finalization and releases nothing.
 */
using System;

namespace PriroVik.Helper
{
    public class WorkerBase : IDisposable
    {
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Holds a typed list in a WorkerBase subclass, set through the constructor.
 */
using System.Collections.Generic;

namespace PriroVik.Helper
{
    public class ChartConverter<T> : WorkerBase
    {
        public new List<T> Data { get; set; }

        public ChartConverter(List<T> Data)
        {
            this.Data = Data;
        }
    }
}

/*
 * Plain holder pairing the MODULENR and TRCODE integers with a NAME string.
 */
using System;

namespace PriroVik.EntityMain.Collection
{
    public class eCollectionType
    {
        public Int32 MODULENR { get; set; }
        public Int32 TRCODE { get; set; }
        public string NAME { get; set; }

    }
}

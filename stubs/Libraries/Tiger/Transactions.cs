// Stand-in for Logo's Tiger objects (Tiger.Transactions.BillSource, Tiger.Transactions.CreditCheck.DocType): the source and document-type codes the app stores with a collection.
namespace Tiger.Transactions
{
    /// <summary>Where a collection comes from (eCollection.SOURCE, as CollectionMain opens CollectionDetail).</summary>
    public static class BillSource
    {
        public const int Bank = 5;
        public const int Collection = 38;
        public const int P_CARD = 39;
        public const int Payment = 40;
    }

    public static class CreditCheck
    {
        /// <summary>The document of a bank collection (eCollection.DOC_TYPE, as CollectionDetail sets it).</summary>
        public static class DocType
        {
            public const int CheckReceipt = 1;
            public const int BondReceipt = 2;
        }
    }
}

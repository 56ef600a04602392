namespace PriroVik.Constant
{
    public static class Enums
    {
        /// <summary>
        /// Tahsilat türü (CollectionMain'in CollectionDetail'e verdiği Source)
        /// </summary>
        public enum CollectionType
        {
            CheckBond = 5,
            CashCollection = 38,
            CreditCardCollection = 39,
            CashPayment = 40
        }
    }
}

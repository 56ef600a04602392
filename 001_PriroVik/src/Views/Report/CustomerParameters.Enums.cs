namespace PriroVik.Views.Report
{
    public partial class CustomerParameters
    {
        #region Enums
        /// <summary>Seçilen cari kartın yazılacağı alan (customerCardOrder): 1 txtCardCode, 2 txtCardCode2.</summary>
        private enum CustomerType
        {
            /// <summary>
            /// Stored in customerCardOrder to record which card-code box opened popCustomerCard.
            /// </summary>
            txtCardCode = 1,
            txtCardCode2 = 2
        }

        /// <summary>Özel kod tipi (eSpecodeSP.SpecodeType, SPECODES.SPECODETYPE): cari hesap özel kodu.</summary>
        private enum Specodes
        {
            /// <summary>
            /// Passed as SpecodeType by all five specode boxes.
            /// </summary>
            CustomerSpecode = 26
        }
        #endregion
    }
}

namespace PriroVik.Model.Report.Stock.Cost
{
    /// <summary>
    /// Holds only the code and name that identify the stock item.
    /// </summary>
    public class eStockCostHeader
    {
        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }
        /// <summary>
        /// Stok Cinsi
        /// </summary>
        public string StokCinsi { get; set; }
        

    }


}

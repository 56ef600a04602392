using System;

namespace PriroVik.Model.lorlarixProcess
{
    /// <summary>
    /// Üzerinde çalışılan (açık) fişin özeti: sData.SetActiveFiche / SetStockActiveFiche ile atanır
    /// </summary>
    public class eActiveFiche
    {
        /// <summary>
        /// Yerel veritabanındaki fiş ID (eTempFiche.ID / eTempStockFiche.ID)
        /// </summary>
        public int FicheID { get; set; }
        public int TRCODE { get; set; }
        /// <summary>
        /// CustomerLocalDB.SpecodeList handles only the values 1 and 4 here; any other value yields
        /// no special codes.
        /// </summary>
        public int InputOutput { get; set; }
        /// <summary>
        /// Fişin kaynağı (eTempFicheParameters.FicheSource)
        /// </summary>
        public int Source { get; set; }
        public int CustomerID { get; set; }
        public String CustomerCode { get; set; }
        public String CustomerSpecode { get; set; }
        public int WarehouseNR { get; set; }
    }
}

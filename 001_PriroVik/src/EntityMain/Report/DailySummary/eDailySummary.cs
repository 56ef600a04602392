using PriroVik.EntityMain.Common.Company;
using System;

namespace PriroVik.EntityMain.Report.DailySummary
{
    /// <summary>
    /// Gün sonu özeti satırı (Report/GetDailySummary)
    /// </summary>
    public class eDailySummary
    {
        /// <summary>
        /// 1 Giriş (tahsilat), 2 Çıkış (ödeme)
        /// </summary>
        public int IOCODE { get; set; }
        /// <summary>
        /// İşlem: F, KK, N, O, FTR, WEB (giriş); F1, F2, F3, N, A (çıkış)
        /// </summary>
        public string PROCESS { get; set; }
        public string DOCODE { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string EXPLAIN { get; set; }
        public string LINEEXP { get; set; }
        public double TOTAL { get; set; }
    }

    /// <summary>
    /// Gün sonu özeti parametreleri
    /// </summary>
    public class eDailySummarySP
    {
        /// <summary>
        /// Company, branch, warehouse and day together select which summary rows are returned.
        /// </summary>
        public eCompanyInfo Company { get; set; }
        public int BranchNr { get; set; }
        public int WarehouseNr { get; set; }
        public DateTime Date { get; set; }
    }
}

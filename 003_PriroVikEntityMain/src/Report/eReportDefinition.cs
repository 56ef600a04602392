namespace PriroVik.EntityMain.Report
{
    public class eReportDefinition
    {
        /// <summary>
        /// Modülü 
        /// </summary>
        public int Module { get; set; }

        /// <summary>
        /// Modülün adı
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Rapor kodu
        /// </summary>
        public string ReportCode { get; set; }

        /// <summary>
        /// Raporun adı
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// Strings start empty rather than null. The setters accept null, so this holds only until
        /// a caller assigns null.
        /// </summary>
        public eReportDefinition()
        {
            Module = 0;
            ModuleName = "";
            ReportCode = "";
            ReportName = "";
        }
    }
}

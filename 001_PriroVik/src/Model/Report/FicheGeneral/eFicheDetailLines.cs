namespace PriroVik.Model.Report.FicheGeneral
{
    /// <summary>
    /// Stoklu cari ekstrede fatura satırı: ekstre satırına RefNo ile bağlanır
    /// </summary>
    public class eFicheDetailLines : eFicheLine
    {
        /// <summary>
        /// Satırın ait olduğu fişin referansı (eCExtreLines.RefNo)
        /// </summary>
        public int RefNo { get; set; }
    }
}

namespace PriroVik.Model.Visit
{
    /// <summary>
    /// Ziyaret durumu (eVisit.Status / eAdvancedVisit.Status)
    /// </summary>
    public enum EVisitStatus : short
    {
        /// <summary>
        /// Başlatılmış, devam eden ziyaret
        /// </summary>
        Active = 0,
        /// <summary>
        /// Tamamlanmış, gönderilmeyi bekleyen ziyaret
        /// </summary>
        WaitingToSave = 1
    }
}

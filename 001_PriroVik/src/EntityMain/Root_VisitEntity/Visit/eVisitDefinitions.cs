namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    /// <summary>
    /// Ziyaret tipi tanımı (Ziyaret.db3)
    /// </summary>
    public class eVisitType
    {
        public string Definition { get; set; }
    }

    /// <summary>
    /// Ziyaret edilen departman tanımı
    /// </summary>
    public class eVisitDepartment
    {
        public string Definition { get; set; }
    }

    /// <summary>
    /// Ziyaret sonucu (durum) tanımı
    /// </summary>
    public class eVisitStatus
    {
        /// <summary>
        /// Unlike the other visit definitions, this one keeps its text in Status rather than
        /// Definition.
        /// </summary>
        public string Status { get; set; }
    }

    /// <summary>
    /// Ziyaret edilen müşteri tipi tanımı
    /// </summary>
    public class eVisitCustomerType
    {
        public string Definition { get; set; }
    }
}

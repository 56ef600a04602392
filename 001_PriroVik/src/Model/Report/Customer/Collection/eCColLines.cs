namespace PriroVik.Model.Report.Customer.Collection.CollectionDetail
{
    /// <summary>Tahsilat detay listesi (TahsilatDetayListe) rapor satırı; CustomerParameters rapor sayfasına satır tipi olarak verir.</summary>
    public class eCColDetailLines
    {
    }
}

namespace PriroVik.Model.Report.Customer.Collection.CollectionSummary
{
    /// <summary>Tahsilat özet listesi (TahsilatOzetListe) rapor satırı; CustomerParameters rapor sayfasına satır tipi olarak verir.</summary>
    public class eCColSummaryLines
    {
    }
}

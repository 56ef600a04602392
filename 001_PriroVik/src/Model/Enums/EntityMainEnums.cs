namespace PriroVik.EntityMain.Stock
{
    /// <summary>
    /// Fiyatın depo fiyat tipine göre alındığı ambar fişleri (TRCODE)
    /// </summary>
    public enum eStockFicheTypes
    {
        RetailSalesInvoice = 25,
        PurchaseOrder = 12,
        Invoice = 13,
        Order = 200
    }

    /// <summary>
    /// Malzemenin varyantlı olup olmadığı (CANCONFIGURE)
    /// </summary>
    public enum eCanConfigure
    {
        CanConfigure = 1
    }
}

namespace PriroVik.EntityMain.User
{
    /// <summary>
    /// Negatif bakiye kontrolü (eGeneralSettings.NegativeBalCont): 1 engelle, 2 uyar
    /// </summary>
    public enum eNegativeBalanceControl
    {
        OnlyItem = 1,
        ItemAndDocument = 2
    }

    /// <summary>
    /// Bakiye sorgusunda kullanılan bakiye (eStockBalanceSP.NegativeBalanceControlType)
    /// </summary>
    public enum eNegativeBalanceControlType
    {
        Connection = 0
    }

    /// <summary>
    /// Ortalama vade kontrolü (eAuthorization.AvgExpiryForFiche): 0 kontrol yok
    /// </summary>
    public enum eAvgExpiryForFiche
    {
        NoChecking = 0
    }

    /// <summary>
    /// Fiş parametresinin giriş/çıkış kodu (InputOutput): ön ödemeli satışın kontrol edildiği çıkış fişi
    /// </summary>
    public enum eFicheCategory
    {
        Collection = 4
    }

    /// <summary>
    /// Negatif bakiye kontrol tipi (eGeneralSettings.NegativeBalanceControlType): 0 fiili bakiye, 1 kullanılabilir bakiye
    /// </summary>
    public static class NegativeBalanceControlTypes
    {
        public const int BlockNegativeBalance = 0;
        public const int BlockIfNotAvailableBalance = 1;
    }
}

namespace PriroVik.EntityMain.Common
{
    /// <summary>
    /// Logo satır tipi (LINETYPE)
    /// </summary>
    public enum eLineType
    {
        Stock = 0
    }

    /// <summary>
    /// Giriş/çıkış kodu (IOCODE)
    /// </summary>
    public enum eInputOutPutCode
    {
        Output = 4
    }
}
